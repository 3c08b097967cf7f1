using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace TomShane.Velratec
{
    partial class EquipmentGeneralPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private GroupLabel pnlState;
        private GroupLine grpLine;
        private LabelControl lblUses;
        private LabelControl lblMonths;
        private LabelControl lblHours;
        private LabelControl lblDistance;
        private LabelControl txtUses;
        private LabelControl txtMonths;
        private LabelControl txtHours;
        private LabelControl txtDistance;
        private LabelControl txtItemName;
        private LabelControl lblName;
        private PictureEdit txtImage;
        private GroupLabel pnlInitValues;
        private LabelControl lblInitUses;
        private LabelControl lblInitHours;
        private LabelControl lblInitDistance;
        private UnitsEdit txtInitUses;
        private UnitsEdit txtInitHours;
        private UnitsEdit txtInitDistance;
    
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlState = new TomShane.Velratec.GroupLabel();
            this.grpLine = new TomShane.Velratec.GroupLine();
            this.lblUses = new DevExpress.XtraEditors.LabelControl();
            this.lblMonths = new DevExpress.XtraEditors.LabelControl();
            this.lblHours = new DevExpress.XtraEditors.LabelControl();
            this.lblDistance = new DevExpress.XtraEditors.LabelControl();
            this.txtUses = new DevExpress.XtraEditors.LabelControl();
            this.txtMonths = new DevExpress.XtraEditors.LabelControl();
            this.txtHours = new DevExpress.XtraEditors.LabelControl();
            this.txtDistance = new DevExpress.XtraEditors.LabelControl();
            this.txtItemName = new DevExpress.XtraEditors.LabelControl();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.txtImage = new DevExpress.XtraEditors.PictureEdit();
            this.pnlInitValues = new TomShane.Velratec.GroupLabel();
            this.lblInitUses = new DevExpress.XtraEditors.LabelControl();
            this.lblInitHours = new DevExpress.XtraEditors.LabelControl();
            this.lblInitDistance = new DevExpress.XtraEditors.LabelControl();
            this.txtInitUses = new TomShane.Velratec.UnitsEdit();
            this.txtInitHours = new TomShane.Velratec.UnitsEdit();
            this.txtInitDistance = new TomShane.Velratec.UnitsEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitUses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitHours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitDistance.Properties)).BeginInit();
            this.SuspendLayout();			
            // pnlState
            // 			
            this.pnlState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlState.Caption = "";
            this.pnlState.DownImage = global::TomShane.Velratec.Properties.Resources.StateRed;
            this.pnlState.Location = new System.Drawing.Point(8, 16);
            this.pnlState.LockButtonVisible = true;
            this.pnlState.Name = "pnlState";
            this.pnlState.Size = new System.Drawing.Size(584, 20);
            this.pnlState.TabIndex = 13;
            this.pnlState.TabStop = false;
            this.pnlState.UpImage = global::TomShane.Velratec.Properties.Resources.StateGreen;
            // 
            // grpLine
            // 
            this.grpLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpLine.Location = new System.Drawing.Point(184, 64);
            this.grpLine.Name = "grpLine";
            this.grpLine.Size = new System.Drawing.Size(408, 20);
            this.grpLine.TabIndex = 26;
            this.grpLine.TabStop = false;
            // 
            // lblUses
            // 
            this.lblUses.Location = new System.Drawing.Point(192, 160);
            this.lblUses.Name = "lblUses";
            this.lblUses.Size = new System.Drawing.Size(4, 13);
            this.lblUses.TabIndex = 9;
            this.lblUses.Text = "-";
            // 
            // lblMonths
            // 
            this.lblMonths.Location = new System.Drawing.Point(192, 136);
            this.lblMonths.Name = "lblMonths";
            this.lblMonths.Size = new System.Drawing.Size(4, 13);
            this.lblMonths.TabIndex = 7;
            this.lblMonths.Text = "-";
            // 
            // lblHours
            // 
            this.lblHours.Location = new System.Drawing.Point(192, 112);
            this.lblHours.Name = "lblHours";
            this.lblHours.Size = new System.Drawing.Size(4, 13);
            this.lblHours.TabIndex = 5;
            this.lblHours.Text = "-";
            // 
            // lblDistance
            // 
            this.lblDistance.Location = new System.Drawing.Point(192, 88);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(4, 13);
            this.lblDistance.TabIndex = 3;
            this.lblDistance.Text = "-";
            // 
            // txtUses
            // 
            this.txtUses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUses.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.txtUses.Location = new System.Drawing.Point(320, 160);
            this.txtUses.Name = "txtUses";
            this.txtUses.Size = new System.Drawing.Size(176, 13);
            this.txtUses.TabIndex = 10;
            this.txtUses.Text = "-";
            // 
            // txtMonths
            // 
            this.txtMonths.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMonths.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.txtMonths.Location = new System.Drawing.Point(320, 136);
            this.txtMonths.Name = "txtMonths";
            this.txtMonths.Size = new System.Drawing.Size(176, 13);
            this.txtMonths.TabIndex = 8;
            this.txtMonths.Text = "-";
            // 
            // txtHours
            // 
            this.txtHours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHours.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.txtHours.Location = new System.Drawing.Point(320, 112);
            this.txtHours.Name = "txtHours";
            this.txtHours.Size = new System.Drawing.Size(176, 13);
            this.txtHours.TabIndex = 6;
            this.txtHours.Text = "-";
            // 
            // txtDistance
            // 
            this.txtDistance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDistance.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.txtDistance.Location = new System.Drawing.Point(320, 88);
            this.txtDistance.Name = "txtDistance";
            this.txtDistance.Size = new System.Drawing.Size(176, 13);
            this.txtDistance.TabIndex = 4;
            this.txtDistance.Text = "-";
            // 
            // txtItemName
            // 
            this.txtItemName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtItemName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.txtItemName.Location = new System.Drawing.Point(320, 48);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Size = new System.Drawing.Size(248, 13);
            this.txtItemName.TabIndex = 2;
            this.txtItemName.Text = "-";
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(192, 48);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(4, 13);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "-";
            // 
            // txtImage
            // 
            this.txtImage.Location = new System.Drawing.Point(16, 48);
            this.txtImage.Name = "txtImage";
            this.txtImage.Properties.AllowFocused = false;
            this.txtImage.Properties.PictureInterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            this.txtImage.Properties.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.Image;
            this.txtImage.Properties.ShowMenu = false;
            this.txtImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.txtImage.Size = new System.Drawing.Size(160, 160);
            this.txtImage.TabIndex = 0;
            // 
            // pnlInitValues
            // 
            this.pnlInitValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlInitValues.Caption = "";
            this.pnlInitValues.DownImage = global::TomShane.Velratec.Properties.Resources.StateRed;
            this.pnlInitValues.Location = new System.Drawing.Point(8, 224);
            this.pnlInitValues.LockButtonVisible = false;
            this.pnlInitValues.Name = "pnlInitValues";
            this.pnlInitValues.Size = new System.Drawing.Size(584, 20);
            this.pnlInitValues.TabIndex = 13;
            this.pnlInitValues.TabStop = false;
            this.pnlInitValues.UpImage = global::TomShane.Velratec.Properties.Resources.StateGreen;
            // 
            // lblInitUses
            // 
            this.lblInitUses.Location = new System.Drawing.Point(192, 324);
            this.lblInitUses.Name = "lblInitUses";
            this.lblInitUses.Size = new System.Drawing.Size(4, 13);
            this.lblInitUses.TabIndex = 15;
            this.lblInitUses.Text = "-";
            // 
            // lblInitHours
            // 
            this.lblInitHours.Location = new System.Drawing.Point(192, 292);
            this.lblInitHours.Name = "lblInitHours";
            this.lblInitHours.Size = new System.Drawing.Size(4, 13);
            this.lblInitHours.TabIndex = 13;
            this.lblInitHours.Text = "-";
            // 
            // lblInitDistance
            // 
            this.lblInitDistance.Location = new System.Drawing.Point(192, 260);
            this.lblInitDistance.Name = "lblInitDistance";
            this.lblInitDistance.Size = new System.Drawing.Size(4, 13);
            this.lblInitDistance.TabIndex = 11;
            this.lblInitDistance.Text = "-";
            // 
            // txtInitUses
            // 
            this.txtInitUses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInitUses.Location = new System.Drawing.Point(320, 320);
            this.txtInitUses.Name = "txtInitUses";
            this.txtInitUses.Properties.EditFormat.FormatString = "{0:N0}";
            this.txtInitUses.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtInitUses.Properties.FormatterType = TomShane.Velratec.FormatterType.Integer;
            this.txtInitUses.Properties.UseBaseUnits = false;
            this.txtInitUses.Size = new System.Drawing.Size(160, 20);
            this.txtInitUses.TabIndex = 16;
            // 
            // txtInitHours
            // 
            this.txtInitHours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInitHours.Location = new System.Drawing.Point(320, 288);
            this.txtInitHours.Name = "txtInitHours";
            this.txtInitHours.Properties.EditFormat.FormatString = "{0:N1}";
            this.txtInitHours.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtInitHours.Properties.FormatterType = TomShane.Velratec.FormatterType.Hours;
            this.txtInitHours.Properties.UseBaseUnits = false;
            this.txtInitHours.Size = new System.Drawing.Size(160, 20);
            this.txtInitHours.TabIndex = 14;
            // 
            // txtInitDistance
            // 
            this.txtInitDistance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInitDistance.Location = new System.Drawing.Point(320, 256);
            this.txtInitDistance.Name = "txtInitDistance";
            this.txtInitDistance.Properties.EditFormat.FormatString = "{0:N2}";
            this.txtInitDistance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtInitDistance.Properties.FormatterType = TomShane.Velratec.FormatterType.Distance;
            this.txtInitDistance.Properties.UseBaseUnits = false;
            this.txtInitDistance.Size = new System.Drawing.Size(160, 20);
            this.txtInitDistance.TabIndex = 12;
            // 
            // EquipmentGeneralPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblInitUses);
            this.Controls.Add(this.lblInitHours);
            this.Controls.Add(this.lblInitDistance);
            this.Controls.Add(this.txtInitUses);
            this.Controls.Add(this.txtInitHours);
            this.Controls.Add(this.txtInitDistance);
            this.Controls.Add(this.pnlInitValues);
            this.Controls.Add(this.pnlState);
            this.Controls.Add(this.grpLine);
            this.Controls.Add(this.lblUses);
            this.Controls.Add(this.lblMonths);
            this.Controls.Add(this.lblHours);
            this.Controls.Add(this.lblDistance);
            this.Controls.Add(this.txtUses);
            this.Controls.Add(this.txtMonths);
            this.Controls.Add(this.txtHours);
            this.Controls.Add(this.txtDistance);
            this.Controls.Add(this.txtItemName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtImage);
            this.Name = "EquipmentGeneralPage";
            this.Size = new System.Drawing.Size(600, 408);
            ((System.ComponentModel.ISupportInitialize)(this.txtImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitUses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitHours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitDistance.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
