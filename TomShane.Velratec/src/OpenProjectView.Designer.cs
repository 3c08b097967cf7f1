namespace TomShane.Velratec
{
	partial class OpenProjectView
	{
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.pnlClient = new DevExpress.XtraEditors.PanelControl();
			this.grdProjects = new DevExpress.XtraGrid.GridControl();
			this.grvProjects = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colModified = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pnlClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdProjects)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grvProjects)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlClient
			// 
			this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlClient.Controls.Add(this.grdProjects);
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Padding = new System.Windows.Forms.Padding(8, 0, 8, 4);
			this.pnlClient.TabIndex = 0;
			// 
			// grdProjects
			// 
			this.grdProjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdProjects.MainView = this.grvProjects;
			this.grdProjects.Name = "grdProjects";
			this.grdProjects.TabIndex = 0;
			this.grdProjects.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.grvProjects});
			// 
			// grvProjects
			// 
			this.grvProjects.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colName,
			this.colDescription,
			this.colCount,
			this.colModified});
			this.grvProjects.GridControl = this.grdProjects;
			this.grvProjects.Name = "grvProjects";
			this.grvProjects.OptionsBehavior.Editable = false;
			this.grvProjects.OptionsView.ShowGroupPanel = false;
			this.grvProjects.OptionsView.ShowIndicator = false;
			this.grvProjects.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grvProjects_FocusedRowChanged);
			this.grvProjects.DoubleClick += new System.EventHandler(this.grvProjects_DoubleClick);
			// 
			// colName
			// 
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			this.colName.Visible = true;
			this.colName.VisibleIndex = 0;
			this.colName.Width = 120;
			// 
			// colDescription
			// 
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.Visible = true;
			this.colDescription.VisibleIndex = 1;
			this.colDescription.Width = 180;
			// 
			// colCount
			// 
			this.colCount.FieldName = "Count";
			this.colCount.Name = "colCount";
			this.colCount.Visible = true;
			this.colCount.VisibleIndex = 2;
			this.colCount.Width = 50;
			// 
			// colModified
			// 
			this.colModified.FieldName = "Modified";
			this.colModified.Name = "colModified";
			this.colModified.Visible = true;
			this.colModified.VisibleIndex = 3;
			this.colModified.Width = 100;
			// 
			// OpenProjectView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(520, 380);
			this.Controls.Add(this.pnlClient);
			this.Name = "OpenProjectView";
			this.Text = "-";
			this.Controls.SetChildIndex(this.pnlClient, 0);
			this.pnlClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdProjects)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grvProjects)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl pnlClient;
		private DevExpress.XtraGrid.GridControl grdProjects;
		private DevExpress.XtraGrid.Views.Grid.GridView grvProjects;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colCount;
		private DevExpress.XtraGrid.Columns.GridColumn colModified;
	}
}
