namespace TomShane.Velratec
{
    partial class CalendarView
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.rbcMain = new TomShane.Velratec.DocumentRibbon();
            this.bmiAllProjects = new DevExpress.XtraBars.BarButtonItem();
            this.bmiRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.rbpCalendar = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbgData = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.calDays = new System.Windows.Forms.MonthCalendar();
            this.grdData = new TomShane.Velratec.GridControlEx();
            this.grvData = new TomShane.Velratec.GridViewEx();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repCategory = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDistance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalTime = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCategory)).BeginInit();
            this.SuspendLayout();
            // 
            // rbcMain
            // 
            this.rbcMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bmiAllProjects,
            this.bmiRefresh});
            this.rbcMain.Location = new System.Drawing.Point(0, 0);
            this.rbcMain.Name = "rbcMain";
            this.rbcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rbpCalendar});
            this.rbcMain.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.rbcMain.Size = new System.Drawing.Size(760, 144);
            // 
            // bmiAllProjects
            // 
            this.bmiAllProjects.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiAllProjects.Name = "bmiAllProjects";
            this.bmiAllProjects.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiAllProjects_DownChanged);
            // 
            // bmiRefresh
            // 
            this.bmiRefresh.Name = "bmiRefresh";
            this.bmiRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiRefresh_ItemClick);
            // 
            // rbpCalendar
            // 
            this.rbpCalendar.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbgData});
            this.rbpCalendar.Name = "rbpCalendar";
            // 
            // rbgData
            // 
            this.rbgData.ItemLinks.Add(this.bmiAllProjects);
            this.rbgData.ItemLinks.Add(this.bmiRefresh);
            this.rbgData.Name = "rbgData";
            this.rbgData.ShowCaptionButton = false;
            // 
            // calDays
            // 
            this.calDays.Dock = System.Windows.Forms.DockStyle.Left;
            this.calDays.MaxSelectionCount = 31;
            this.calDays.Name = "calDays";
            this.calDays.TabIndex = 1;
            this.calDays.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.calDays_DateChanged);
            // 
            // grdData
            // 
            this.grdData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdData.MainView = this.grvData;
            this.grdData.Name = "grdData";
            this.grdData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repCategory});
            this.grdData.TabIndex = 2;
            this.grdData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvData});
            // 
            // grvData
            // 
            this.grvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDate,
            this.colName,
            this.colCategory,
            this.colDistance,
            this.colTotalTime});
            this.grvData.GridControl = this.grdData;
            this.grvData.Name = "grvData";
            this.grvData.OptionsBehavior.Editable = false;
            this.grvData.OptionsSelection.MultiSelect = true;
            this.grvData.OptionsView.ShowGroupPanel = false;
            this.grvData.OptionsView.ShowIndicator = false;
            this.grvData.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.grvData_SelectionChanged);
            this.grvData.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grvData_PopupMenuShowing);
            // 
            // colDate
            // 
            this.colDate.DisplayFormat.FormatString = "g";
            this.colDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDate.FieldName = "Date";
            this.colDate.Name = "colDate";
            this.colDate.Visible = true;
            this.colDate.VisibleIndex = 0;
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            // 
            // colCategory
            // 
            this.colCategory.ColumnEdit = this.repCategory;
            this.colCategory.FieldName = "Category";
            this.colCategory.Name = "colCategory";
            this.colCategory.Visible = true;
            this.colCategory.VisibleIndex = 2;
            // 
            // repCategory
            // 
            this.repCategory.Name = "repCategory";
            // 
            // colDistance
            // 
            this.colDistance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colDistance.FieldName = "Distance";
            this.colDistance.Name = "colDistance";
            this.colDistance.Visible = true;
            this.colDistance.VisibleIndex = 3;
            // 
            // colTotalTime
            // 
            this.colTotalTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colTotalTime.FieldName = "TotalTime";
            this.colTotalTime.Name = "colTotalTime";
            this.colTotalTime.Visible = true;
            this.colTotalTime.VisibleIndex = 4;
            // 
            // CalendarView
            // 
            this.ClientSize = new System.Drawing.Size(760, 460);
            this.Controls.Add(this.grdData);
            this.Controls.Add(this.calDays);
            this.Controls.Add(this.rbcMain);
            this.Name = "CalendarView";
            this.Ribbon = this.rbcMain;
            ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repCategory)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private TomShane.Velratec.DocumentRibbon rbcMain;
        private DevExpress.XtraBars.BarButtonItem bmiAllProjects;
        private DevExpress.XtraBars.BarButtonItem bmiRefresh;
        private DevExpress.XtraBars.Ribbon.RibbonPage rbpCalendar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgData;
        private System.Windows.Forms.MonthCalendar calDays;
        private TomShane.Velratec.GridControlEx grdData;
        private TomShane.Velratec.GridViewEx grvData;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colDistance;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalTime;
    }
}
