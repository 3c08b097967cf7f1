namespace TomShane.Velratec
{
	partial class ChartPresetView
	{
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.pnlClient = new DevExpress.XtraEditors.PanelControl();
			this.btnAddPreset = new DevExpress.XtraEditors.SimpleButton();
			this.btnRemovePreset = new DevExpress.XtraEditors.SimpleButton();
			this.btnAddItem = new DevExpress.XtraEditors.SimpleButton();
			this.btnRemoveItem = new DevExpress.XtraEditors.SimpleButton();
			this.grdPresets = new DevExpress.XtraGrid.GridControl();
			this.grvPresets = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colArgument = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBarInterval = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colActivityColor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.grdItems = new DevExpress.XtraGrid.GridControl();
			this.grvItems = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colVisible = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colData = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFunction = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPosition = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colColor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repArgument = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repData = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repFunction = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repPosition = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			((System.ComponentModel.ISupportInitialize)(this.grdPresets)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grvPresets)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grvItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repArgument)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repFunction)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repPosition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repColor)).BeginInit();
			this.pnlClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlClient
			// 
			this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlClient.Controls.Add(this.btnAddPreset);
			this.pnlClient.Controls.Add(this.btnRemovePreset);
			this.pnlClient.Controls.Add(this.btnAddItem);
			this.pnlClient.Controls.Add(this.btnRemoveItem);
			this.pnlClient.Controls.Add(this.grdPresets);
			this.pnlClient.Controls.Add(this.grdItems);
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlClient.Name = "pnlClient";
			// 
			// btnAddPreset
			// 
			this.btnAddPreset.Location = new System.Drawing.Point(560, 16);
			this.btnAddPreset.Name = "btnAddPreset";
			this.btnAddPreset.Size = new System.Drawing.Size(80, 24);
			this.btnAddPreset.TabIndex = 2;
			this.btnAddPreset.Click += new System.EventHandler(this.btnAddPreset_Click);
			// 
			// btnRemovePreset
			// 
			this.btnRemovePreset.Location = new System.Drawing.Point(560, 44);
			this.btnRemovePreset.Name = "btnRemovePreset";
			this.btnRemovePreset.Size = new System.Drawing.Size(80, 24);
			this.btnRemovePreset.TabIndex = 3;
			this.btnRemovePreset.Click += new System.EventHandler(this.btnRemovePreset_Click);
			// 
			// btnAddItem
			// 
			this.btnAddItem.Location = new System.Drawing.Point(560, 196);
			this.btnAddItem.Name = "btnAddItem";
			this.btnAddItem.Size = new System.Drawing.Size(80, 24);
			this.btnAddItem.TabIndex = 4;
			this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
			// 
			// btnRemoveItem
			// 
			this.btnRemoveItem.Location = new System.Drawing.Point(560, 224);
			this.btnRemoveItem.Name = "btnRemoveItem";
			this.btnRemoveItem.Size = new System.Drawing.Size(80, 24);
			this.btnRemoveItem.TabIndex = 5;
			this.btnRemoveItem.Click += new System.EventHandler(this.btnRemoveItem_Click);
			// 
			// grdPresets
			// 
			this.grdPresets.Location = new System.Drawing.Point(16, 16);
			this.grdPresets.MainView = this.grvPresets;
			this.grdPresets.Name = "grdPresets";
			this.grdPresets.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repArgument});
			this.grdPresets.Size = new System.Drawing.Size(536, 164);
			this.grdPresets.TabIndex = 0;
			this.grdPresets.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.grvPresets});
			// 
			// grvPresets
			// 
			this.grvPresets.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colName,
			this.colArgument,
			this.colBarInterval,
			this.colActivityColor});
			this.grvPresets.GridControl = this.grdPresets;
			this.grvPresets.Name = "grvPresets";
			this.grvPresets.OptionsView.ShowGroupPanel = false;
			this.grvPresets.OptionsView.ShowIndicator = false;
			this.grvPresets.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grvPresets_FocusedRowChanged);
			// 
			// colName
			// 
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			this.colName.Visible = true;
			this.colName.VisibleIndex = 0;
			// 
			// colArgument
			// 
			this.colArgument.ColumnEdit = this.repArgument;
			this.colArgument.FieldName = "Argument";
			this.colArgument.Name = "colArgument";
			this.colArgument.Visible = true;
			this.colArgument.VisibleIndex = 1;
			// 
			// colBarInterval
			// 
			this.colBarInterval.FieldName = "BarInterval";
			this.colBarInterval.Name = "colBarInterval";
			this.colBarInterval.Visible = true;
			this.colBarInterval.VisibleIndex = 2;
			// 
			// colActivityColor
			// 
			this.colActivityColor.FieldName = "ActivityColor";
			this.colActivityColor.Name = "colActivityColor";
			this.colActivityColor.Visible = true;
			this.colActivityColor.VisibleIndex = 3;
			// 
			// grdItems
			// 
			this.grdItems.Location = new System.Drawing.Point(16, 196);
			this.grdItems.MainView = this.grvItems;
			this.grdItems.Name = "grdItems";
			this.grdItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repData,
			this.repFunction,
			this.repType,
			this.repPosition,
			this.repColor});
			this.grdItems.Size = new System.Drawing.Size(536, 200);
			this.grdItems.TabIndex = 1;
			this.grdItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.grvItems});
			// 
			// grvItems
			// 
			this.grvItems.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colVisible,
			this.colData,
			this.colFunction,
			this.colType,
			this.colPosition,
			this.colColor});
			this.grvItems.GridControl = this.grdItems;
			this.grvItems.Name = "grvItems";
			this.grvItems.OptionsView.ShowGroupPanel = false;
			this.grvItems.OptionsView.ShowIndicator = false;
			// 
			// colVisible
			// 
			this.colVisible.FieldName = "Visible";
			this.colVisible.Name = "colVisible";
			this.colVisible.Visible = true;
			this.colVisible.VisibleIndex = 0;
			// 
			// colData
			// 
			this.colData.ColumnEdit = this.repData;
			this.colData.FieldName = "Data";
			this.colData.Name = "colData";
			this.colData.Visible = true;
			this.colData.VisibleIndex = 1;
			// 
			// colFunction
			// 
			this.colFunction.ColumnEdit = this.repFunction;
			this.colFunction.FieldName = "Function";
			this.colFunction.Name = "colFunction";
			this.colFunction.Visible = true;
			this.colFunction.VisibleIndex = 2;
			// 
			// colType
			// 
			this.colType.ColumnEdit = this.repType;
			this.colType.FieldName = "Type";
			this.colType.Name = "colType";
			this.colType.Visible = true;
			this.colType.VisibleIndex = 3;
			// 
			// colPosition
			// 
			this.colPosition.ColumnEdit = this.repPosition;
			this.colPosition.FieldName = "Position";
			this.colPosition.Name = "colPosition";
			this.colPosition.Visible = true;
			this.colPosition.VisibleIndex = 4;
			// 
			// colColor
			// 
			this.colColor.ColumnEdit = this.repColor;
			this.colColor.FieldName = "Color";
			this.colColor.Name = "colColor";
			this.colColor.Visible = true;
			this.colColor.VisibleIndex = 5;
			// 
			// repArgument
			// 
			this.repArgument.Name = "repArgument";
			// 
			// repData
			// 
			this.repData.Name = "repData";
			// 
			// repFunction
			// 
			this.repFunction.Name = "repFunction";
			// 
			// repType
			// 
			this.repType.Name = "repType";
			// 
			// repPosition
			// 
			this.repPosition.Name = "repPosition";
			// 
			// repColor
			// 
			this.repColor.Name = "repColor";
			this.repColor.StoreColorAsInteger = true;
			// 
			// ChartPresetView
			// 
			this.ClientSize = new System.Drawing.Size(656, 528);
			this.Controls.Add(this.pnlClient);
			this.Controls.SetChildIndex(this.pnlClient, 0);
			this.Name = "ChartPresetView";
			((System.ComponentModel.ISupportInitialize)(this.grdPresets)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grvPresets)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grvItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repArgument)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repFunction)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repPosition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repColor)).EndInit();
			this.pnlClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl pnlClient;
		private DevExpress.XtraEditors.SimpleButton btnAddPreset;
		private DevExpress.XtraEditors.SimpleButton btnRemovePreset;
		private DevExpress.XtraEditors.SimpleButton btnAddItem;
		private DevExpress.XtraEditors.SimpleButton btnRemoveItem;
		private DevExpress.XtraGrid.GridControl grdPresets;
		private DevExpress.XtraGrid.Views.Grid.GridView grvPresets;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colArgument;
		private DevExpress.XtraGrid.Columns.GridColumn colBarInterval;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityColor;
		private DevExpress.XtraGrid.GridControl grdItems;
		private DevExpress.XtraGrid.Views.Grid.GridView grvItems;
		private DevExpress.XtraGrid.Columns.GridColumn colVisible;
		private DevExpress.XtraGrid.Columns.GridColumn colData;
		private DevExpress.XtraGrid.Columns.GridColumn colFunction;
		private DevExpress.XtraGrid.Columns.GridColumn colType;
		private DevExpress.XtraGrid.Columns.GridColumn colPosition;
		private DevExpress.XtraGrid.Columns.GridColumn colColor;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repArgument;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repData;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repFunction;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repType;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repPosition;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repColor;
	}
}
