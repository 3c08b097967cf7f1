namespace TomShane.Velratec {
    partial class ActivityRegionsView {
        /// Required designer variable.
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent() {
            this.pnlClient = new DevExpress.XtraEditors.PanelControl();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.grdData = new DevExpress.XtraGrid.GridControl();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repCountry = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repCity = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repStation = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colStation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repStationGrid = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.grvStations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStationName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStationCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStationCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStationState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStationDistance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStationAirport = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grvData = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.pnlClient)).BeginInit();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repStation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repStationGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvStations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvData)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlClient
            // 
            this.pnlClient.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlClient.Appearance.Options.UseBackColor = true;
            this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlClient.Controls.Add(this.pnlMain);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point( 0, 80 );
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Padding = new System.Windows.Forms.Padding( 8, 0, 8, 4 );
            this.pnlClient.Size = new System.Drawing.Size( 665, 309 );
            this.pnlClient.TabIndex = 3;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add( this.btnRemove );
            this.pnlMain.Controls.Add( this.btnAdd );
            this.pnlMain.Controls.Add( this.grdData );
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point( 8, 0 );
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size( 649, 305 );
            this.pnlMain.TabIndex = 0;
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point( 560, 44 );
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size( 72, 24 );
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Click += new System.EventHandler( this.btnRemove_Click );
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point( 560, 16 );
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size( 72, 24 );
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Click += new System.EventHandler( this.btnAdd_Click );
            // 
            // grdData
            // 
            this.grdData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdData.Location = new System.Drawing.Point( 16, 16 );
            this.grdData.MainView = this.grvData;
            this.grdData.Name = "grdData";
            this.grdData.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repCountry,
            this.repCity,
            this.repName,
            this.repStation,
            this.repStationGrid} );
            this.grdData.Size = new System.Drawing.Size( 540, 272 );
            this.grdData.TabIndex = 0;
            this.grdData.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvData} );
            // 
            // colName
            // 
            this.colName.ColumnEdit = this.repName;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // repName
            // 
            this.repName.AutoHeight = false;
            this.repName.MaxLength = 32;
            this.repName.Name = "repName";
            this.repName.NullText = "(None)";
            // 
            // repCountry
            // 
            this.repCountry.AutoHeight = false;
            this.repCountry.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
            this.repCountry.Name = "repCountry";
            this.repCountry.NullText = "(None)";
            // 
            // colCountry
            // 
            this.colCountry.ColumnEdit = this.repCountry;
            this.colCountry.FieldName = "Country";
            this.colCountry.Name = "colCountry";
            this.colCountry.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.colCountry.Visible = true;
            this.colCountry.VisibleIndex = 1;
            // 
            // repCity
            // 
            this.repCity.AutoHeight = false;
            this.repCity.MaxLength = 32;
            this.repCity.Name = "repCity";
            this.repCity.NullText = "(None)";
            // 
            // colCity
            // 
            this.colCity.ColumnEdit = this.repCity;
            this.colCity.FieldName = "City";
            this.colCity.Name = "colCity";
            this.colCity.Visible = true;
            this.colCity.VisibleIndex = 2;
            // 
            // repStation
            // 
            this.repStation.AutoHeight = false;
            this.repStation.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)} );
            this.repStation.Name = "repStation";
            this.repStation.NullText = "(None)";
            this.repStation.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.repStation_ButtonClick );
            // 
            // colStation
            // 
            this.colStation.ColumnEdit = this.repStation;
            this.colStation.FieldName = "Station!";
            this.colStation.Name = "colStation";
            this.colStation.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.colStation.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colStation.Visible = true;
            this.colStation.VisibleIndex = 3;
            // 
            // repStationGrid
            // 
            this.repStationGrid.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFit;
            this.repStationGrid.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)} );
            this.repStationGrid.Name = "repStationGrid";
            this.repStationGrid.NullText = "(None)";
            this.repStationGrid.PopupFormSize = new System.Drawing.Size( 480, 240 );
            this.repStationGrid.View = this.grvStations;
            this.repStationGrid.ViewType = DevExpress.XtraEditors.Repository.GridLookUpViewType.GridView;
            this.repStationGrid.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.repStation_ButtonClick );
            // 
            // grvStations
            // 
            this.grvStations.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStationName,
            this.colStationCity,
            this.colStationCountry,
            this.colStationState,
            this.colStationDistance,
            this.colStationAirport} );
            this.grvStations.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.grvStations.Name = "grvStations";
            this.grvStations.OptionsBehavior.AutoExpandAllGroups = true;
            this.grvStations.OptionsBehavior.Editable = false;
            this.grvStations.OptionsBehavior.ReadOnly = true;
            this.grvStations.OptionsCustomization.AllowFilter = false;
            this.grvStations.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvStations.OptionsView.EnableAppearanceEvenRow = true;
            this.grvStations.OptionsView.ShowDetailButtons = false;
            this.grvStations.OptionsView.ShowGroupPanel = false;
            this.grvStations.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvStations.OptionsView.ShowIndicator = false;
            this.grvStations.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colStationName
            // 
            this.colStationName.FieldName = "Name";
            this.colStationName.Name = "colStationName";
            this.colStationName.Visible = true;
            this.colStationName.VisibleIndex = 0;
            this.colStationName.Width = 59;
            // 
            // colStationCity
            // 
            this.colStationCity.FieldName = "City";
            this.colStationCity.Name = "colStationCity";
            this.colStationCity.Visible = true;
            this.colStationCity.VisibleIndex = 1;
            this.colStationCity.Width = 120;
            // 
            // colStationCountry
            // 
            this.colStationCountry.FieldName = "Country";
            this.colStationCountry.Name = "colStationCountry";
            this.colStationCountry.Visible = true;
            this.colStationCountry.VisibleIndex = 2;
            this.colStationCountry.Width = 120;
            // 
            // colStationState
            // 
            this.colStationState.FieldName = "State";
            this.colStationState.Name = "colStationState";
            this.colStationState.Visible = true;
            this.colStationState.VisibleIndex = 3;
            this.colStationState.Width = 30;
            // 
            // colStationDistance
            // 
            this.colStationDistance.FieldName = "Distance";
            this.colStationDistance.Name = "colStationDistance";
            this.colStationDistance.Visible = true;
            this.colStationDistance.VisibleIndex = 4;
            this.colStationDistance.Width = 64;
            // 
            // colStationAirport
            // 
            this.colStationAirport.FieldName = "Airport";
            this.colStationAirport.Name = "colStationAirport";
            this.colStationAirport.OptionsColumn.FixedWidth = true;
            this.colStationAirport.Visible = true;
            this.colStationAirport.VisibleIndex = 5;
            this.colStationAirport.Width = 48;
            // 
            // grvData
            // 
            this.grvData.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colCountry,
            this.colCity,
            this.colStation} );
            this.grvData.GridControl = this.grdData;
            this.grvData.Name = "grvData";
            this.grvData.OptionsBehavior.AutoExpandAllGroups = true;
            this.grvData.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.grvData.OptionsCustomization.AllowFilter = false;
            this.grvData.OptionsLayout.LayoutVersion = "1";
            this.grvData.OptionsMenu.ShowAutoFilterRowItem = false;
            this.grvData.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvData.OptionsView.EnableAppearanceEvenRow = true;
            this.grvData.OptionsView.ShowDetailButtons = false;
            this.grvData.OptionsView.ShowGroupPanel = false;
            this.grvData.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvData.OptionsView.ShowIndicator = false;
            this.grvData.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvData.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvData.OptionsView.ShowViewCaption = true;
            this.grvData.ViewCaption = "-";
            this.grvData.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler( this.grvData_CustomRowCellEditForEditing );
            // 
            // ActivityRegionsView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "";
            this.ClientSize = new System.Drawing.Size(665, 425);
            this.Controls.Add(this.pnlClient);
            this.Description = "";
            this.Name = "ActivityRegionsView";
            this.Text = "";
            this.Controls.SetChildIndex( this.pnlClient, 0 );
            ((System.ComponentModel.ISupportInitialize)(this.pnlClient)).EndInit();
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repStation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repStationGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvStations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlClient;
        private DevExpress.XtraEditors.PanelControl pnlMain;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraGrid.GridControl grdData;
        private DevExpress.XtraGrid.Views.Grid.GridView grvData;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colCity;
        private DevExpress.XtraGrid.Columns.GridColumn colStation;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repCountry;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repCity;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repStation;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repStationGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView grvStations;
        private DevExpress.XtraGrid.Columns.GridColumn colStationCity;
        private DevExpress.XtraGrid.Columns.GridColumn colStationCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colStationState;
        private DevExpress.XtraGrid.Columns.GridColumn colStationName;
        private DevExpress.XtraGrid.Columns.GridColumn colStationDistance;
        private DevExpress.XtraGrid.Columns.GridColumn colStationAirport;

    }
}
