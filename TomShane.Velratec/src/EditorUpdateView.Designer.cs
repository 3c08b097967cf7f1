namespace TomShane.Velratec
{
	partial class EditorUpdateView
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
			this.chkIncrement = new DevExpress.XtraEditors.CheckEdit();
			this.lblElevation = new DevExpress.XtraEditors.LabelControl();
			this.txtElevation = new DevExpress.XtraEditors.TextEdit();
			this.lblDistance = new DevExpress.XtraEditors.LabelControl();
			this.txtDistance = new DevExpress.XtraEditors.TextEdit();
			this.lblSpeed = new DevExpress.XtraEditors.LabelControl();
			this.txtSpeed = new DevExpress.XtraEditors.TextEdit();
			this.lblGradient = new DevExpress.XtraEditors.LabelControl();
			this.txtGradient = new DevExpress.XtraEditors.TextEdit();
			this.lblHeartRate = new DevExpress.XtraEditors.LabelControl();
			this.txtHeartRate = new DevExpress.XtraEditors.TextEdit();
			this.lblCadence = new DevExpress.XtraEditors.LabelControl();
			this.txtCadence = new DevExpress.XtraEditors.TextEdit();
			this.lblPower = new DevExpress.XtraEditors.LabelControl();
			this.txtPower = new DevExpress.XtraEditors.TextEdit();
			this.lblTemperature = new DevExpress.XtraEditors.LabelControl();
			this.txtTemperature = new DevExpress.XtraEditors.TextEdit();
			this.pnlClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlClient
			// 
			this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlClient.Controls.Add(this.chkIncrement);
			this.pnlClient.Controls.Add(this.lblElevation);
			this.pnlClient.Controls.Add(this.txtElevation);
			this.pnlClient.Controls.Add(this.lblDistance);
			this.pnlClient.Controls.Add(this.txtDistance);
			this.pnlClient.Controls.Add(this.lblSpeed);
			this.pnlClient.Controls.Add(this.txtSpeed);
			this.pnlClient.Controls.Add(this.lblGradient);
			this.pnlClient.Controls.Add(this.txtGradient);
			this.pnlClient.Controls.Add(this.lblHeartRate);
			this.pnlClient.Controls.Add(this.txtHeartRate);
			this.pnlClient.Controls.Add(this.lblCadence);
			this.pnlClient.Controls.Add(this.txtCadence);
			this.pnlClient.Controls.Add(this.lblPower);
			this.pnlClient.Controls.Add(this.txtPower);
			this.pnlClient.Controls.Add(this.lblTemperature);
			this.pnlClient.Controls.Add(this.txtTemperature);
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlClient.Name = "pnlClient";
			// 
			// chkIncrement
			// 
			this.chkIncrement.Location = new System.Drawing.Point(24, 8);
			this.chkIncrement.Name = "chkIncrement";
			this.chkIncrement.Size = new System.Drawing.Size(320, 19);
			this.chkIncrement.TabIndex = 0;
			// 
			// lblElevation
			// 
			this.lblElevation.Location = new System.Drawing.Point(24, 43);
			this.lblElevation.Name = "lblElevation";
			// 
			// txtElevation
			// 
			this.txtElevation.Location = new System.Drawing.Point(160, 40);
			this.txtElevation.Name = "txtElevation";
			this.txtElevation.Size = new System.Drawing.Size(120, 20);
			this.txtElevation.TabIndex = 1;
			// 
			// lblDistance
			// 
			this.lblDistance.Location = new System.Drawing.Point(24, 71);
			this.lblDistance.Name = "lblDistance";
			// 
			// txtDistance
			// 
			this.txtDistance.Location = new System.Drawing.Point(160, 68);
			this.txtDistance.Name = "txtDistance";
			this.txtDistance.Size = new System.Drawing.Size(120, 20);
			this.txtDistance.TabIndex = 2;
			// 
			// lblSpeed
			// 
			this.lblSpeed.Location = new System.Drawing.Point(24, 99);
			this.lblSpeed.Name = "lblSpeed";
			// 
			// txtSpeed
			// 
			this.txtSpeed.Location = new System.Drawing.Point(160, 96);
			this.txtSpeed.Name = "txtSpeed";
			this.txtSpeed.Size = new System.Drawing.Size(120, 20);
			this.txtSpeed.TabIndex = 3;
			// 
			// lblGradient
			// 
			this.lblGradient.Location = new System.Drawing.Point(24, 127);
			this.lblGradient.Name = "lblGradient";
			// 
			// txtGradient
			// 
			this.txtGradient.Location = new System.Drawing.Point(160, 124);
			this.txtGradient.Name = "txtGradient";
			this.txtGradient.Size = new System.Drawing.Size(120, 20);
			this.txtGradient.TabIndex = 4;
			// 
			// lblHeartRate
			// 
			this.lblHeartRate.Location = new System.Drawing.Point(24, 155);
			this.lblHeartRate.Name = "lblHeartRate";
			// 
			// txtHeartRate
			// 
			this.txtHeartRate.Location = new System.Drawing.Point(160, 152);
			this.txtHeartRate.Name = "txtHeartRate";
			this.txtHeartRate.Size = new System.Drawing.Size(120, 20);
			this.txtHeartRate.TabIndex = 5;
			// 
			// lblCadence
			// 
			this.lblCadence.Location = new System.Drawing.Point(24, 183);
			this.lblCadence.Name = "lblCadence";
			// 
			// txtCadence
			// 
			this.txtCadence.Location = new System.Drawing.Point(160, 180);
			this.txtCadence.Name = "txtCadence";
			this.txtCadence.Size = new System.Drawing.Size(120, 20);
			this.txtCadence.TabIndex = 6;
			// 
			// lblPower
			// 
			this.lblPower.Location = new System.Drawing.Point(24, 211);
			this.lblPower.Name = "lblPower";
			// 
			// txtPower
			// 
			this.txtPower.Location = new System.Drawing.Point(160, 208);
			this.txtPower.Name = "txtPower";
			this.txtPower.Size = new System.Drawing.Size(120, 20);
			this.txtPower.TabIndex = 7;
			// 
			// lblTemperature
			// 
			this.lblTemperature.Location = new System.Drawing.Point(24, 239);
			this.lblTemperature.Name = "lblTemperature";
			// 
			// txtTemperature
			// 
			this.txtTemperature.Location = new System.Drawing.Point(160, 236);
			this.txtTemperature.Name = "txtTemperature";
			this.txtTemperature.Size = new System.Drawing.Size(120, 20);
			this.txtTemperature.TabIndex = 8;
			// 
			// EditorUpdateView
			// 
			this.ClientSize = new System.Drawing.Size(420, 392);
			this.Controls.Add(this.pnlClient);
			this.Controls.SetChildIndex(this.pnlClient, 0);
			this.Name = "EditorUpdateView";
			this.pnlClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl pnlClient;
		private DevExpress.XtraEditors.CheckEdit chkIncrement;
		private DevExpress.XtraEditors.LabelControl lblElevation;
		private DevExpress.XtraEditors.TextEdit txtElevation;
		private DevExpress.XtraEditors.LabelControl lblDistance;
		private DevExpress.XtraEditors.TextEdit txtDistance;
		private DevExpress.XtraEditors.LabelControl lblSpeed;
		private DevExpress.XtraEditors.TextEdit txtSpeed;
		private DevExpress.XtraEditors.LabelControl lblGradient;
		private DevExpress.XtraEditors.TextEdit txtGradient;
		private DevExpress.XtraEditors.LabelControl lblHeartRate;
		private DevExpress.XtraEditors.TextEdit txtHeartRate;
		private DevExpress.XtraEditors.LabelControl lblCadence;
		private DevExpress.XtraEditors.TextEdit txtCadence;
		private DevExpress.XtraEditors.LabelControl lblPower;
		private DevExpress.XtraEditors.TextEdit txtPower;
		private DevExpress.XtraEditors.LabelControl lblTemperature;
		private DevExpress.XtraEditors.TextEdit txtTemperature;
	}
}
