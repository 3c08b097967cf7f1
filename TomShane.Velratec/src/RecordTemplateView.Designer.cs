namespace TomShane.Velratec
{
	partial class RecordTemplateView
	{
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.pnlClient = new DevExpress.XtraEditors.PanelControl();
			this.lblName = new DevExpress.XtraEditors.LabelControl();
			this.txtName = new DevExpress.XtraEditors.TextEdit();
			this.lblCourse = new DevExpress.XtraEditors.LabelControl();
			this.txtCourse = new DevExpress.XtraEditors.TextEdit();
			this.lblCategory = new DevExpress.XtraEditors.LabelControl();
			this.txtCategory = new DevExpress.XtraEditors.LookUpEdit();
			this.lblEvent = new DevExpress.XtraEditors.LabelControl();
			this.txtEvent = new DevExpress.XtraEditors.LookUpEdit();
			this.lblConditions = new DevExpress.XtraEditors.LabelControl();
			this.txtConditions = new DevExpress.XtraEditors.LookUpEdit();
			this.lblCriteria = new DevExpress.XtraEditors.LabelControl();
			this.txtCriteria = new DevExpress.XtraEditors.LookUpEdit();
			this.lblValue = new DevExpress.XtraEditors.LabelControl();
			this.txtValue = new TomShane.Velratec.UnitsEdit();
			this.lblTolerance = new DevExpress.XtraEditors.LabelControl();
			this.txtTolerance = new DevExpress.XtraEditors.SpinEdit();
			this.lblStartDate = new DevExpress.XtraEditors.LabelControl();
			this.txtStartDate = new DevExpress.XtraEditors.DateEdit();
			this.lblEndDate = new DevExpress.XtraEditors.LabelControl();
			this.txtEndDate = new DevExpress.XtraEditors.DateEdit();
			this.chkCheckSplits = new DevExpress.XtraEditors.CheckEdit();
			this.chkNotification = new DevExpress.XtraEditors.CheckEdit();
			this.pnlClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlClient
			// 
			this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlClient.Controls.Add(this.lblName);
			this.pnlClient.Controls.Add(this.txtName);
			this.pnlClient.Controls.Add(this.lblCourse);
			this.pnlClient.Controls.Add(this.txtCourse);
			this.pnlClient.Controls.Add(this.lblCategory);
			this.pnlClient.Controls.Add(this.txtCategory);
			this.pnlClient.Controls.Add(this.lblEvent);
			this.pnlClient.Controls.Add(this.txtEvent);
			this.pnlClient.Controls.Add(this.lblConditions);
			this.pnlClient.Controls.Add(this.txtConditions);
			this.pnlClient.Controls.Add(this.lblCriteria);
			this.pnlClient.Controls.Add(this.txtCriteria);
			this.pnlClient.Controls.Add(this.lblValue);
			this.pnlClient.Controls.Add(this.txtValue);
			this.pnlClient.Controls.Add(this.lblTolerance);
			this.pnlClient.Controls.Add(this.txtTolerance);
			this.pnlClient.Controls.Add(this.lblStartDate);
			this.pnlClient.Controls.Add(this.txtStartDate);
			this.pnlClient.Controls.Add(this.lblEndDate);
			this.pnlClient.Controls.Add(this.txtEndDate);
			this.pnlClient.Controls.Add(this.chkCheckSplits);
			this.pnlClient.Controls.Add(this.chkNotification);
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlClient.Name = "pnlClient";
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(24, 15);
			this.lblName.Name = "lblName";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(160, 12);
			this.txtName.Name = "txtName";
			this.txtName.Properties.MaxLength = 32;
			this.txtName.Size = new System.Drawing.Size(240, 20);
			this.txtName.TabIndex = 0;
			// 
			// lblCourse
			// 
			this.lblCourse.Location = new System.Drawing.Point(24, 43);
			this.lblCourse.Name = "lblCourse";
			// 
			// txtCourse
			// 
			this.txtCourse.Location = new System.Drawing.Point(160, 40);
			this.txtCourse.Name = "txtCourse";
			this.txtCourse.Properties.MaxLength = 32;
			this.txtCourse.Size = new System.Drawing.Size(240, 20);
			this.txtCourse.TabIndex = 1;
			// 
			// lblCategory
			// 
			this.lblCategory.Location = new System.Drawing.Point(24, 71);
			this.lblCategory.Name = "lblCategory";
			// 
			// txtCategory
			// 
			this.txtCategory.Location = new System.Drawing.Point(160, 68);
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.Size = new System.Drawing.Size(240, 20);
			this.txtCategory.TabIndex = 2;
			// 
			// lblEvent
			// 
			this.lblEvent.Location = new System.Drawing.Point(24, 99);
			this.lblEvent.Name = "lblEvent";
			// 
			// txtEvent
			// 
			this.txtEvent.Location = new System.Drawing.Point(160, 96);
			this.txtEvent.Name = "txtEvent";
			this.txtEvent.Size = new System.Drawing.Size(240, 20);
			this.txtEvent.TabIndex = 3;
			// 
			// lblConditions
			// 
			this.lblConditions.Location = new System.Drawing.Point(24, 127);
			this.lblConditions.Name = "lblConditions";
			// 
			// txtConditions
			// 
			this.txtConditions.Location = new System.Drawing.Point(160, 124);
			this.txtConditions.Name = "txtConditions";
			this.txtConditions.Size = new System.Drawing.Size(240, 20);
			this.txtConditions.TabIndex = 4;
			// 
			// lblCriteria
			// 
			this.lblCriteria.Location = new System.Drawing.Point(24, 155);
			this.lblCriteria.Name = "lblCriteria";
			// 
			// txtCriteria
			// 
			this.txtCriteria.Location = new System.Drawing.Point(160, 152);
			this.txtCriteria.Name = "txtCriteria";
			this.txtCriteria.EditValueChanged += new System.EventHandler(this.txtCriteria_EditValueChanged);
			this.txtCriteria.Size = new System.Drawing.Size(240, 20);
			this.txtCriteria.TabIndex = 5;
			// 
			// lblValue
			// 
			this.lblValue.Location = new System.Drawing.Point(24, 183);
			this.lblValue.Name = "lblValue";
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(160, 180);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(240, 20);
			this.txtValue.TabIndex = 6;
			// 
			// lblTolerance
			// 
			this.lblTolerance.Location = new System.Drawing.Point(24, 211);
			this.lblTolerance.Name = "lblTolerance";
			// 
			// txtTolerance
			// 
			this.txtTolerance.Location = new System.Drawing.Point(160, 208);
			this.txtTolerance.Name = "txtTolerance";
			this.txtTolerance.Properties.MaxValue = new decimal(100);
			this.txtTolerance.Size = new System.Drawing.Size(120, 20);
			this.txtTolerance.TabIndex = 7;
			// 
			// lblStartDate
			// 
			this.lblStartDate.Location = new System.Drawing.Point(24, 239);
			this.lblStartDate.Name = "lblStartDate";
			// 
			// txtStartDate
			// 
			this.txtStartDate.Location = new System.Drawing.Point(160, 236);
			this.txtStartDate.Name = "txtStartDate";
			this.txtStartDate.Size = new System.Drawing.Size(120, 20);
			this.txtStartDate.TabIndex = 8;
			// 
			// lblEndDate
			// 
			this.lblEndDate.Location = new System.Drawing.Point(24, 267);
			this.lblEndDate.Name = "lblEndDate";
			// 
			// txtEndDate
			// 
			this.txtEndDate.Location = new System.Drawing.Point(160, 264);
			this.txtEndDate.Name = "txtEndDate";
			this.txtEndDate.Size = new System.Drawing.Size(120, 20);
			this.txtEndDate.TabIndex = 9;
			// 
			// chkCheckSplits
			// 
			this.chkCheckSplits.Location = new System.Drawing.Point(158, 292);
			this.chkCheckSplits.Name = "chkCheckSplits";
			this.chkCheckSplits.Size = new System.Drawing.Size(240, 19);
			this.chkCheckSplits.TabIndex = 10;
			// 
			// chkNotification
			// 
			this.chkNotification.Location = new System.Drawing.Point(158, 320);
			this.chkNotification.Name = "chkNotification";
			this.chkNotification.Size = new System.Drawing.Size(240, 19);
			this.chkNotification.TabIndex = 11;
			// 
			// RecordTemplateView
			// 
			this.ClientSize = new System.Drawing.Size(440, 476);
			this.Controls.Add(this.pnlClient);
			this.Controls.SetChildIndex(this.pnlClient, 0);
			this.Name = "RecordTemplateView";
			this.pnlClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl pnlClient;
		private DevExpress.XtraEditors.LabelControl lblName;
		private DevExpress.XtraEditors.TextEdit txtName;
		private DevExpress.XtraEditors.LabelControl lblCourse;
		private DevExpress.XtraEditors.TextEdit txtCourse;
		private DevExpress.XtraEditors.LabelControl lblCategory;
		private DevExpress.XtraEditors.LookUpEdit txtCategory;
		private DevExpress.XtraEditors.LabelControl lblEvent;
		private DevExpress.XtraEditors.LookUpEdit txtEvent;
		private DevExpress.XtraEditors.LabelControl lblConditions;
		private DevExpress.XtraEditors.LookUpEdit txtConditions;
		private DevExpress.XtraEditors.LabelControl lblCriteria;
		private DevExpress.XtraEditors.LookUpEdit txtCriteria;
		private DevExpress.XtraEditors.LabelControl lblValue;
		private TomShane.Velratec.UnitsEdit txtValue;
		private DevExpress.XtraEditors.LabelControl lblTolerance;
		private DevExpress.XtraEditors.SpinEdit txtTolerance;
		private DevExpress.XtraEditors.LabelControl lblStartDate;
		private DevExpress.XtraEditors.DateEdit txtStartDate;
		private DevExpress.XtraEditors.LabelControl lblEndDate;
		private DevExpress.XtraEditors.DateEdit txtEndDate;
		private DevExpress.XtraEditors.CheckEdit chkCheckSplits;
		private DevExpress.XtraEditors.CheckEdit chkNotification;
	}
}
