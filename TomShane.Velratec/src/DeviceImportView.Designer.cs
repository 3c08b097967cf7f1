namespace TomShane.Velratec
{
    partial class DeviceImportView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.pnlClient = new DevExpress.XtraEditors.PanelControl();
            this.pnlFrame = new DevExpress.XtraEditors.PanelControl();
            this.prgTracks = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblSupport = new DevExpress.XtraEditors.LabelControl();
            this.lblFileBased = new DevExpress.XtraEditors.LabelControl();
            this.lblVersion = new DevExpress.XtraEditors.LabelControl();
            this.txtSupport = new DevExpress.XtraEditors.LabelControl();
            this.txtFileBased = new DevExpress.XtraEditors.LabelControl();
            this.txtVersion = new DevExpress.XtraEditors.LabelControl();
            this.txtDevice = new DevExpress.XtraEditors.LabelControl();
            this.lblDevice = new DevExpress.XtraEditors.LabelControl();
            this.lblDevices = new DevExpress.XtraEditors.LabelControl();
            this.communicator = new TomShane.Velratec.Communicator.CommunicatorControl();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.txtDevices = new DevExpress.XtraEditors.LookUpEdit();
            this.lnkGarmin = new DevExpress.XtraEditors.HyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlClient)).BeginInit();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFrame)).BeginInit();
            this.pnlFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prgTracks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDevices.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkGarmin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlClient
            // 
            this.pnlClient.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlClient.Appearance.Options.UseBackColor = true;
            this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlClient.Controls.Add(this.pnlFrame);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point(0, 80);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Padding = new System.Windows.Forms.Padding(8, 0, 8, 4);
            this.pnlClient.Size = new System.Drawing.Size(417, 245);
            this.pnlClient.TabIndex = 2;
            // 
            // pnlFrame
            // 
            this.pnlFrame.Controls.Add(this.prgTracks);
            this.pnlFrame.Controls.Add(this.lblSupport);
            this.pnlFrame.Controls.Add(this.lblFileBased);
            this.pnlFrame.Controls.Add(this.lblVersion);
            this.pnlFrame.Controls.Add(this.txtSupport);
            this.pnlFrame.Controls.Add(this.txtFileBased);
            this.pnlFrame.Controls.Add(this.txtVersion);
            this.pnlFrame.Controls.Add(this.txtDevice);
            this.pnlFrame.Controls.Add(this.lblDevice);
            this.pnlFrame.Controls.Add(this.lblDevices);
            this.pnlFrame.Controls.Add(this.communicator);
            this.pnlFrame.Controls.Add(this.btnRefresh);
            this.pnlFrame.Controls.Add(this.txtDevices);
            this.pnlFrame.Controls.Add(this.lnkGarmin);
            this.pnlFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFrame.Location = new System.Drawing.Point(8, 0);
            this.pnlFrame.Name = "pnlFrame";
            this.pnlFrame.Size = new System.Drawing.Size(401, 241);
            this.pnlFrame.TabIndex = 0;
            // 
            // prgTracks
            // 
            this.prgTracks.Location = new System.Drawing.Point(32, 72);
            this.prgTracks.Name = "prgTracks";
            this.prgTracks.Size = new System.Drawing.Size(308, 12);
            this.prgTracks.TabIndex = 2;
            // 
            // lblSupport
            // 
            this.lblSupport.Location = new System.Drawing.Point(32, 144);
            this.lblSupport.Name = "lblSupport";
            this.lblSupport.Size = new System.Drawing.Size(4, 13);
            this.lblSupport.TabIndex = 5;
            this.lblSupport.Text = "-";
            // 
            // lblFileBased
            // 
            this.lblFileBased.Location = new System.Drawing.Point(32, 164);
            this.lblFileBased.Name = "lblFileBased";
            this.lblFileBased.Size = new System.Drawing.Size(4, 13);
            this.lblFileBased.TabIndex = 5;
            this.lblFileBased.Text = "-";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(32, 124);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(4, 13);
            this.lblVersion.TabIndex = 5;
            this.lblVersion.Text = "-";
            // 
            // txtSupport
            // 
            this.txtSupport.Location = new System.Drawing.Point(128, 144);
            this.txtSupport.Name = "txtSupport";
            this.txtSupport.Size = new System.Drawing.Size(4, 13);
            this.txtSupport.TabIndex = 5;
            this.txtSupport.Text = "-";
            // 
            // txtFileBased
            // 
            this.txtFileBased.Location = new System.Drawing.Point(128, 164);
            this.txtFileBased.Name = "txtFileBased";
            this.txtFileBased.Size = new System.Drawing.Size(4, 13);
            this.txtFileBased.TabIndex = 5;
            this.txtFileBased.Text = "-";
            // 
            // txtVersion
            // 
            this.txtVersion.Location = new System.Drawing.Point(128, 124);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(4, 13);
            this.txtVersion.TabIndex = 5;
            this.txtVersion.Text = "-";
            // 
            // txtDevice
            // 
            this.txtDevice.Location = new System.Drawing.Point(128, 104);
            this.txtDevice.Name = "txtDevice";
            this.txtDevice.Size = new System.Drawing.Size(4, 13);
            this.txtDevice.TabIndex = 5;
            this.txtDevice.Text = "-";
            // 
            // lblDevice
            // 
            this.lblDevice.Location = new System.Drawing.Point(32, 104);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(4, 13);
            this.lblDevice.TabIndex = 5;
            this.lblDevice.Text = "-";
            // 
            // lblDevices
            // 
            this.lblDevices.Location = new System.Drawing.Point(32, 32);
            this.lblDevices.Name = "lblDevices";
            this.lblDevices.Size = new System.Drawing.Size(4, 13);
            this.lblDevices.TabIndex = 4;
            this.lblDevices.Text = "-";
            // 
            // communicator
            // 
            this.communicator.BackColor = System.Drawing.Color.Transparent;
            this.communicator.Location = new System.Drawing.Point(344, 72);
            this.communicator.Name = "communicator";
            this.communicator.Size = new System.Drawing.Size(24, 24);
            this.communicator.TabIndex = 3;
            this.communicator.Visible = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::TomShane.Velratec.Properties.Resources.Refresh;
            this.btnRefresh.Location = new System.Drawing.Point(344, 47);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(24, 22);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // txtDevices
            // 
            this.txtDevices.Location = new System.Drawing.Point(32, 48);
            this.txtDevices.Name = "txtDevices";
            this.txtDevices.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDevices.Properties.NullText = "";
            this.txtDevices.Size = new System.Drawing.Size(308, 20);
            this.txtDevices.TabIndex = 0;
            this.txtDevices.EditValueChanged += new System.EventHandler(this.txtDevices_EditValueChanged);
            // 
            // lnkGarmin
            // 
            this.lnkGarmin.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lnkGarmin.EditValue = "http://www8.garmin.com/products/communicator/";
            this.lnkGarmin.Location = new System.Drawing.Point(32, 208);
            this.lnkGarmin.Name = "lnkGarmin";
            this.lnkGarmin.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lnkGarmin.Properties.Appearance.Options.UseBackColor = true;
            this.lnkGarmin.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkGarmin.Properties.Caption = "-";
            this.lnkGarmin.Size = new System.Drawing.Size(272, 18);
            this.lnkGarmin.TabIndex = 3;
            // 
            // DeviceImportView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "";
            this.ClientSize = new System.Drawing.Size(417, 361);
            this.Controls.Add(this.pnlClient);
            this.Description = "";
            this.Name = "DeviceImportView";
            this.Text = "";
            this.Controls.SetChildIndex(this.pnlClient, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlClient)).EndInit();
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlFrame)).EndInit();
            this.pnlFrame.ResumeLayout(false);
            this.pnlFrame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prgTracks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDevices.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkGarmin.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl pnlClient;
        private DevExpress.XtraEditors.PanelControl pnlFrame;
        private DevExpress.XtraEditors.HyperLinkEdit lnkGarmin;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private DevExpress.XtraEditors.LookUpEdit txtDevices;
        private Communicator.CommunicatorControl communicator;
        private DevExpress.XtraEditors.LabelControl lblDevices;
        private DevExpress.XtraEditors.LabelControl lblVersion;
        private DevExpress.XtraEditors.LabelControl txtVersion;
        private DevExpress.XtraEditors.LabelControl txtDevice;
        private DevExpress.XtraEditors.LabelControl lblDevice;
        private DevExpress.XtraEditors.LabelControl lblFileBased;
        private DevExpress.XtraEditors.LabelControl txtFileBased;
        private DevExpress.XtraEditors.LabelControl lblSupport;
        private DevExpress.XtraEditors.LabelControl txtSupport;
        private DevExpress.XtraEditors.ProgressBarControl prgTracks;
    }
}
