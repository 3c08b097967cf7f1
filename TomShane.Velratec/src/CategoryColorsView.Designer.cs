namespace TomShane.Velratec
{
	partial class CategoryColorsView
	{
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.pnlClient = new DevExpress.XtraEditors.PanelControl();
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
			this.grdData = new DevExpress.XtraGrid.GridControl();
			this.grvData = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repCategory = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colColor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grvData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repColor)).BeginInit();
			this.pnlClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlClient
			// 
			this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlClient.Controls.Add(this.btnAdd);
			this.pnlClient.Controls.Add(this.btnRemove);
			this.pnlClient.Controls.Add(this.grdData);
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Size = new System.Drawing.Size(544, 292);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.Location = new System.Drawing.Point(448, 16);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 24);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemove.Location = new System.Drawing.Point(448, 44);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(80, 24);
			this.btnRemove.TabIndex = 2;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// grdData
			// 
			this.grdData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grdData.Location = new System.Drawing.Point(16, 16);
			this.grdData.MainView = this.grvData;
			this.grdData.Name = "grdData";
			this.grdData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repCategory,
			this.repColor});
			this.grdData.Size = new System.Drawing.Size(424, 260);
			this.grdData.TabIndex = 0;
			this.grdData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.grvData});
			// 
			// grvData
			// 
			this.grvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colCategory,
			this.colColor});
			this.grvData.GridControl = this.grdData;
			this.grvData.Name = "grvData";
			this.grvData.OptionsView.ShowGroupPanel = false;
			this.grvData.OptionsView.ShowIndicator = false;
			// 
			// colCategory
			// 
			this.colCategory.ColumnEdit = this.repCategory;
			this.colCategory.FieldName = "Category";
			this.colCategory.Name = "colCategory";
			this.colCategory.Visible = true;
			this.colCategory.VisibleIndex = 0;
			// 
			// repCategory
			// 
			this.repCategory.Name = "repCategory";
			// 
			// colColor
			// 
			this.colColor.ColumnEdit = this.repColor;
			this.colColor.FieldName = "Color";
			this.colColor.Name = "colColor";
			this.colColor.Visible = true;
			this.colColor.VisibleIndex = 1;
			// 
			// repColor
			// 
			this.repColor.Name = "repColor";
			this.repColor.StoreColorAsInteger = true;
			// 
			// CategoryColorsView
			// 
			this.ClientSize = new System.Drawing.Size(544, 412);
			this.Controls.Add(this.pnlClient);
			this.Controls.SetChildIndex(this.pnlClient, 0);
			this.Name = "CategoryColorsView";
			((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grvData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repColor)).EndInit();
			this.pnlClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl pnlClient;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraEditors.SimpleButton btnRemove;
		private DevExpress.XtraGrid.GridControl grdData;
		private DevExpress.XtraGrid.Views.Grid.GridView grvData;
		private DevExpress.XtraGrid.Columns.GridColumn colCategory;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repCategory;
		private DevExpress.XtraGrid.Columns.GridColumn colColor;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repColor;
	}
}
