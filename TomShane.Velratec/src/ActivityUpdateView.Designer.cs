namespace TomShane.Velratec
{
	internal partial class ActivityUpdateView
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.pnlFrame = new DevExpress.XtraEditors.PanelControl();
			this.fraProcessing = new ActivityUpdatePage();
			this.pnlClient = new DevExpress.XtraEditors.PanelControl();
			this.pnlTop = new DevExpress.XtraEditors.PanelControl();
			this.pnlTopGroup = new DevExpress.XtraEditors.PanelControl();
			this.btnStart = new DevExpress.XtraEditors.SimpleButton();
			this.prgProgress = new DevExpress.XtraEditors.ProgressBarControl();
			this.grpMode = new DevExpress.XtraEditors.RadioGroup();
			((System.ComponentModel.ISupportInitialize)(this.pnlFrame)).BeginInit();
			this.pnlFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlClient)).BeginInit();
			this.pnlClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlTopGroup)).BeginInit();
			this.pnlTopGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.prgProgress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpMode.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlFrame
			// 
			this.pnlFrame.Controls.Add(this.fraProcessing);
			this.pnlFrame.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlFrame.Location = new System.Drawing.Point(8, 110);
			this.pnlFrame.Name = "pnlFrame";
			this.pnlFrame.Size = new System.Drawing.Size(385, 337);
			this.pnlFrame.TabIndex = 3;
			// 
			// fraProcessing
			// 
			this.fraProcessing.BackColor = System.Drawing.Color.Transparent;
			this.fraProcessing.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fraProcessing.Location = new System.Drawing.Point(2, 2);
			this.fraProcessing.Name = "fraProcessing";
			this.fraProcessing.Size = new System.Drawing.Size(381, 333);
			this.fraProcessing.TabIndex = 0;
			// 
			// pnlClient
			// 
			this.pnlClient.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pnlClient.Appearance.Options.UseBackColor = true;
			this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlClient.Controls.Add(this.pnlTop);
			this.pnlClient.Controls.Add(this.pnlFrame);
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlClient.Location = new System.Drawing.Point(0, 80);
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Padding = new System.Windows.Forms.Padding(8, 0, 8, 4);
			this.pnlClient.Size = new System.Drawing.Size(401, 451);
			this.pnlClient.TabIndex = 4;
			// 
			// pnlTop
			// 
			this.pnlTop.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pnlTop.Appearance.Options.UseBackColor = true;
			this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlTop.Controls.Add(this.pnlTopGroup);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.Location = new System.Drawing.Point(8, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.pnlTop.Size = new System.Drawing.Size(385, 110);
			this.pnlTop.TabIndex = 0;
			// 
			// pnlTopGroup
			// 
			this.pnlTopGroup.Controls.Add(this.btnStart);
			this.pnlTopGroup.Controls.Add(this.prgProgress);
			this.pnlTopGroup.Controls.Add(this.grpMode);
			this.pnlTopGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopGroup.Location = new System.Drawing.Point(0, 0);
			this.pnlTopGroup.Name = "pnlTopGroup";
			this.pnlTopGroup.Size = new System.Drawing.Size(385, 102);
			this.pnlTopGroup.TabIndex = 0;
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(304, 44);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(72, 24);
			this.btnStart.TabIndex = 2;
			this.btnStart.Text = "-";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// prgProgress
			// 
			this.prgProgress.Location = new System.Drawing.Point(8, 72);
			this.prgProgress.Name = "prgProgress";
			this.prgProgress.Size = new System.Drawing.Size(368, 16);
			this.prgProgress.TabIndex = 1;
			// 
			// grpMode
			// 
			this.grpMode.EditValue = -1;
			this.grpMode.Location = new System.Drawing.Point(8, 8);
			this.grpMode.Name = "grpMode";
			this.grpMode.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.grpMode.Properties.Appearance.Options.UseBackColor = true;
			this.grpMode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.grpMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem(0, ""),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(1, ""),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "")});
			this.grpMode.Size = new System.Drawing.Size(288, 56);
			this.grpMode.TabIndex = 0;
			this.grpMode.SelectedIndexChanged += new System.EventHandler(this.grpMode_SelectedIndexChanged);
			// 
			// ActivityUpdateView
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Caption = "";
			this.ClientSize = new System.Drawing.Size(401, 567);
			this.Controls.Add(this.pnlClient);
			this.Description = "";
			this.Name = "ActivityUpdateView";
			this.Text = "";
			this.Controls.SetChildIndex(this.pnlClient, 0);
			((System.ComponentModel.ISupportInitialize)(this.pnlFrame)).EndInit();
			this.pnlFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlClient)).EndInit();
			this.pnlClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
			this.pnlTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlTopGroup)).EndInit();
			this.pnlTopGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.prgProgress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpMode.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraEditors.PanelControl pnlFrame;
		private ActivityUpdatePage fraProcessing;
		private DevExpress.XtraEditors.PanelControl pnlClient;
		private DevExpress.XtraEditors.PanelControl pnlTop;
		private DevExpress.XtraEditors.PanelControl pnlTopGroup;
		private DevExpress.XtraEditors.ProgressBarControl prgProgress;
		private DevExpress.XtraEditors.RadioGroup grpMode;
		private DevExpress.XtraEditors.SimpleButton btnStart;
	}
}
