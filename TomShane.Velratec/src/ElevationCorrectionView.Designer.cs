namespace TomShane.Velratec
{
	partial class ElevationCorrectionView
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.pnlClient = new DevExpress.XtraEditors.PanelControl();
			this.lblOffset = new DevExpress.XtraEditors.LabelControl();
			this.txtOffset = new DevExpress.XtraEditors.SpinEdit();
			this.lblDegree = new DevExpress.XtraEditors.LabelControl();
			this.txtDegree = new DevExpress.XtraEditors.SpinEdit();
			this.lblPasses = new DevExpress.XtraEditors.LabelControl();
			this.txtPasses = new DevExpress.XtraEditors.SpinEdit();
			this.pnlClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlClient
			// 
			this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlClient.Controls.Add(this.lblOffset);
			this.pnlClient.Controls.Add(this.txtOffset);
			this.pnlClient.Controls.Add(this.lblDegree);
			this.pnlClient.Controls.Add(this.txtDegree);
			this.pnlClient.Controls.Add(this.lblPasses);
			this.pnlClient.Controls.Add(this.txtPasses);
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlClient.Name = "pnlClient";
			// 
			// lblOffset
			// 
			this.lblOffset.Location = new System.Drawing.Point(24, 19);
			this.lblOffset.Name = "lblOffset";
			// 
			// txtOffset
			// 
			this.txtOffset.Location = new System.Drawing.Point(200, 16);
			this.txtOffset.Name = "txtOffset";
			this.txtOffset.Properties.MinValue = new decimal(-10000);
			this.txtOffset.Properties.MaxValue = new decimal(10000);
			this.txtOffset.Size = new System.Drawing.Size(100, 20);
			this.txtOffset.TabIndex = 0;
			// 
			// lblDegree
			// 
			this.lblDegree.Location = new System.Drawing.Point(24, 47);
			this.lblDegree.Name = "lblDegree";
			// 
			// txtDegree
			// 
			this.txtDegree.Location = new System.Drawing.Point(200, 44);
			this.txtDegree.Name = "txtDegree";
			this.txtDegree.Properties.MaxValue = new decimal(20);
			this.txtDegree.Size = new System.Drawing.Size(100, 20);
			this.txtDegree.TabIndex = 1;
			// 
			// lblPasses
			// 
			this.lblPasses.Location = new System.Drawing.Point(24, 75);
			this.lblPasses.Name = "lblPasses";
			// 
			// txtPasses
			// 
			this.txtPasses.Location = new System.Drawing.Point(200, 72);
			this.txtPasses.Name = "txtPasses";
			this.txtPasses.Properties.MaxValue = new decimal(20);
			this.txtPasses.Size = new System.Drawing.Size(100, 20);
			this.txtPasses.TabIndex = 2;
			// 
			// ElevationCorrectionView
			// 
			this.ClientSize = new System.Drawing.Size(400, 220);
			this.Controls.Add(this.pnlClient);
			this.Controls.SetChildIndex(this.pnlClient, 0);
			this.Name = "ElevationCorrectionView";
			this.pnlClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl pnlClient;
		private DevExpress.XtraEditors.LabelControl lblOffset;
		private DevExpress.XtraEditors.SpinEdit txtOffset;
		private DevExpress.XtraEditors.LabelControl lblDegree;
		private DevExpress.XtraEditors.SpinEdit txtDegree;
		private DevExpress.XtraEditors.LabelControl lblPasses;
		private DevExpress.XtraEditors.SpinEdit txtPasses;
	}
}
