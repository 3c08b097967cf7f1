namespace TomShane.Velratec
{
  partial class ChallengesView
  {
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChallengesView));
      this.rbcMain = new TomShane.Velratec.DocumentRibbon();
      this.imcSmall = new DevExpress.Utils.ImageCollection(this.components);
      this.bmiNew = new DevExpress.XtraBars.BarButtonItem();
      this.bmiEdit = new DevExpress.XtraBars.BarButtonItem();
      this.bmiDelete = new DevExpress.XtraBars.BarButtonItem();
      this.bmiRefresh = new DevExpress.XtraBars.BarButtonItem();
      this.bmiClone = new DevExpress.XtraBars.BarButtonItem();
      this.bmiAllProjects = new DevExpress.XtraBars.BarButtonItem();
      this.bmiViews = new DevExpress.XtraBars.BarSubItem();
      this.imcLarge = new DevExpress.Utils.ImageCollection(this.components);
      this.rbpChallenges = new DevExpress.XtraBars.Ribbon.RibbonPage();
      this.rbgChallenge = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
      this.rbgData = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
      this.rbgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
      this.stbMain = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
      this.grdData = new TomShane.Velratec.GridControlEx();
      this.grvData = new TomShane.Velratec.GridViewEx();
      this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repCategory = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      this.coLEvent = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repEvent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      this.colPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repPeriod = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      this.colStartDate = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colEndDate = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colRemaining = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colCurrent = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colTarget = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colProgress = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repProgress = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
      this.colState = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repState = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
      this.imcStates = new DevExpress.Utils.ImageCollection(this.components);
      this.colTimeLeft = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colProject = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repProject = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.colComment = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colFinished = new DevExpress.XtraGrid.Columns.GridColumn();
      this.mnuContext = new DevExpress.XtraBars.PopupMenu(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imcSmall)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imcLarge)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grvData)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repCategory)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repEvent)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repPeriod)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repProgress)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repState)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imcStates)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repProject)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mnuContext)).BeginInit();
      this.SuspendLayout();
      // 
      // rbcMain
      // 
      this.rbcMain.ApplicationButtonText = null;
      this.rbcMain.AutoSizeItems = true;
      this.rbcMain.ExpandCollapseItem.Id = 0;
      this.rbcMain.ExpandCollapseItem.Name = "";
      this.rbcMain.Images = this.imcSmall;
      this.rbcMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.rbcMain.ExpandCollapseItem,
            this.bmiNew,
            this.bmiEdit,
            this.bmiDelete,
            this.bmiRefresh,
            this.bmiClone,
            this.bmiAllProjects,
            this.bmiViews});
      this.rbcMain.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
      this.rbcMain.LargeImages = this.imcLarge;
      this.rbcMain.Location = new System.Drawing.Point(0, 0);
      this.rbcMain.MaxItemId = 12;
      this.rbcMain.Name = "rbcMain";
      this.rbcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rbpChallenges});
      this.rbcMain.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
      this.rbcMain.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
      this.rbcMain.ShowToolbarCustomizeItem = false;
      this.rbcMain.Size = new System.Drawing.Size(829, 144);
      this.rbcMain.StatusBar = this.stbMain;
      this.rbcMain.Toolbar.ShowCustomizeItem = false;
      this.rbcMain.TransparentEditors = true;
      // 
      // imcSmall
      // 
      this.imcSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcSmall.ImageStream")));
      this.imcSmall.Images.SetKeyName(0, "NewItem.png");
      this.imcSmall.Images.SetKeyName(1, "EditItem.png");
      this.imcSmall.Images.SetKeyName(2, "DeleteItem.png");
      this.imcSmall.Images.SetKeyName(3, "Refresh.png");
      this.imcSmall.Images.SetKeyName(4, "CopyItem.png");
      this.imcSmall.Images.SetKeyName(5, "AllProjects.png");
      // 
      // bmiNew
      // 
      this.bmiNew.Id = 5;
      this.bmiNew.ImageIndex = 0;
      this.bmiNew.LargeImageIndex = 0;
      this.bmiNew.Name = "bmiNew";
      this.bmiNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiNew_ItemClick);
      // 
      // bmiEdit
      // 
      this.bmiEdit.Id = 6;
      this.bmiEdit.ImageIndex = 1;
      this.bmiEdit.LargeImageIndex = 1;
      this.bmiEdit.Name = "bmiEdit";
      this.bmiEdit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
      this.bmiEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiEdit_ItemClick);
      // 
      // bmiDelete
      // 
      this.bmiDelete.Id = 7;
      this.bmiDelete.ImageIndex = 2;
      this.bmiDelete.LargeImageIndex = 2;
      this.bmiDelete.Name = "bmiDelete";
      this.bmiDelete.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
      this.bmiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiDelete_ItemClick);
      // 
      // bmiRefresh
      // 
      this.bmiRefresh.Id = 8;
      this.bmiRefresh.ImageIndex = 3;
      this.bmiRefresh.LargeImageIndex = 3;
      this.bmiRefresh.Name = "bmiRefresh";
      this.bmiRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiRefresh_ItemClick);
      // 
      // bmiClone
      // 
      this.bmiClone.Id = 9;
      this.bmiClone.ImageIndex = 4;
      this.bmiClone.LargeImageIndex = 4;
      this.bmiClone.Name = "bmiClone";
      this.bmiClone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiCopy_ItemClick);
      // 
      // bmiAllProjects
      // 
      this.bmiAllProjects.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiAllProjects.Id = 10;
      this.bmiAllProjects.ImageIndex = 5;
      this.bmiAllProjects.LargeImageIndex = 5;
      this.bmiAllProjects.Name = "bmiAllProjects";
      this.bmiAllProjects.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiAllProjects_DownChanged);
      // 
      // bmiViews
      // 
      this.bmiViews.Id = 11;
      this.bmiViews.Name = "bmiViews";
      // 
      // imcLarge
      // 
      this.imcLarge.ImageSize = new System.Drawing.Size(32, 32);
      this.imcLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcLarge.ImageStream")));
      this.imcLarge.Images.SetKeyName(0, "NewItem_.png");
      this.imcLarge.Images.SetKeyName(1, "EditItem_.png");
      this.imcLarge.Images.SetKeyName(2, "DeleteItem_.png");
      this.imcLarge.Images.SetKeyName(3, "Refresh_.png");
      this.imcLarge.Images.SetKeyName(4, "CopyItem_.png");
      this.imcLarge.Images.SetKeyName(5, "AllProjects_.png");
      // 
      // rbpChallenges
      // 
      this.rbpChallenges.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbgChallenge,
            this.rbgData,
            this.rbgView});
      this.rbpChallenges.Name = "rbpChallenges";
      // 
      // rbgChallenge
      // 
      this.rbgChallenge.ItemLinks.Add(this.bmiNew);
      this.rbgChallenge.ItemLinks.Add(this.bmiEdit);
      this.rbgChallenge.ItemLinks.Add(this.bmiDelete);
      this.rbgChallenge.ItemLinks.Add(this.bmiClone, true);
      this.rbgChallenge.Name = "rbgChallenge";
      this.rbgChallenge.ShowCaptionButton = false;
      // 
      // rbgData
      // 
      this.rbgData.ItemLinks.Add(this.bmiAllProjects);
      this.rbgData.Name = "rbgData";
      this.rbgData.ShowCaptionButton = false;
      // 
      // rbgView
      // 
      this.rbgView.ItemLinks.Add(this.bmiViews);
      this.rbgView.ItemLinks.Add(this.bmiRefresh, true);
      this.rbgView.Name = "rbgView";
      this.rbgView.ShowCaptionButton = false;
      // 
      // stbMain
      // 
      this.stbMain.Location = new System.Drawing.Point(0, 517);
      this.stbMain.Name = "stbMain";
      this.stbMain.Ribbon = this.rbcMain;
      this.stbMain.Size = new System.Drawing.Size(829, 31);
      // 
      // grdData
      // 
      this.grdData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grdData.Location = new System.Drawing.Point(0, 144);
      this.grdData.MainView = this.grvData;
      this.grdData.MenuManager = this.rbcMain;
      this.grdData.Name = "grdData";
      this.grdData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repProgress,
            this.repCategory,
            this.repEvent,
            this.repType,
            this.repPeriod,
            this.repState,
            this.repProject});
      this.grdData.Size = new System.Drawing.Size(829, 373);
      this.grdData.TabIndex = 5;
      this.grdData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvData});
      // 
      // grvData
      // 
      this.grvData.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.grvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colCategory,
            this.coLEvent,
            this.colType,
            this.colPeriod,
            this.colStartDate,
            this.colEndDate,
            this.colRemaining,
            this.colCurrent,
            this.colTarget,
            this.colProgress,
            this.colState,
            this.colTimeLeft,
            this.colProject,
            this.colComment,
            this.colFinished});
      this.grvData.CustomizationFormBounds = new System.Drawing.Rectangle(1003, 509, 216, 178);
      this.grvData.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.grvData.GridControl = this.grdData;
      this.grvData.GroupCount = 1;
      this.grvData.GroupRowHeight = 20;
      this.grvData.Name = "grvData";
      this.grvData.OptionsBehavior.AllowIncrementalSearch = true;
      this.grvData.OptionsBehavior.Editable = false;
      this.grvData.OptionsBehavior.ReadOnly = true;
      this.grvData.OptionsLayout.LayoutVersion = "1";
      this.grvData.OptionsMenu.EnableFooterMenu = false;
      this.grvData.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.grvData.OptionsSelection.MultiSelect = true;
      this.grvData.OptionsView.EnableAppearanceEvenRow = true;
      this.grvData.OptionsView.RowAutoHeight = true;
      this.grvData.OptionsView.ShowAutoFilterRow = true;
      this.grvData.OptionsView.ShowDetailButtons = false;
      this.grvData.OptionsView.ShowGroupPanel = false;
      this.grvData.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
      this.grvData.OptionsView.ShowIndicator = false;
      this.grvData.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
      this.grvData.RowHeight = 20;
      this.grvData.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colState, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colStartDate, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTimeLeft, DevExpress.Data.ColumnSortOrder.Ascending)});
      this.grvData.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.grvData_CustomDrawCell);
      this.grvData.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grvData_PopupMenuShowing);
      this.grvData.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.grvData_SelectionChanged);
      this.grvData.DoubleClick += new System.EventHandler(this.grvData_DoubleClick);
      // 
      // colName
      // 
      this.colName.FieldName = "Name";
      this.colName.Name = "colName";
      this.colName.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      this.colName.Visible = true;
      this.colName.VisibleIndex = 0;
      // 
      // colCategory
      // 
      this.colCategory.ColumnEdit = this.repCategory;
      this.colCategory.FieldName = "Category";
      this.colCategory.Name = "colCategory";
      this.colCategory.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      this.colCategory.Visible = true;
      this.colCategory.VisibleIndex = 1;
      // 
      // repCategory
      // 
      this.repCategory.AutoHeight = false;
      this.repCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.repCategory.Name = "repCategory";
      // 
      // coLEvent
      // 
      this.coLEvent.ColumnEdit = this.repEvent;
      this.coLEvent.FieldName = "Event";
      this.coLEvent.Name = "coLEvent";
      this.coLEvent.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      // 
      // repEvent
      // 
      this.repEvent.AutoHeight = false;
      this.repEvent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.repEvent.Name = "repEvent";
      // 
      // colType
      // 
      this.colType.ColumnEdit = this.repType;
      this.colType.FieldName = "Type";
      this.colType.Name = "colType";
      this.colType.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      this.colType.Visible = true;
      this.colType.VisibleIndex = 2;
      // 
      // repType
      // 
      this.repType.AutoHeight = false;
      this.repType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.repType.Name = "repType";
      // 
      // colPeriod
      // 
      this.colPeriod.ColumnEdit = this.repPeriod;
      this.colPeriod.FieldName = "Period";
      this.colPeriod.Name = "colPeriod";
      this.colPeriod.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      this.colPeriod.Visible = true;
      this.colPeriod.VisibleIndex = 3;
      // 
      // repPeriod
      // 
      this.repPeriod.AutoHeight = false;
      this.repPeriod.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.repPeriod.Name = "repPeriod";
      // 
      // colStartDate
      // 
      this.colStartDate.FieldName = "StartDate";
      this.colStartDate.Name = "colStartDate";
      this.colStartDate.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      this.colStartDate.Visible = true;
      this.colStartDate.VisibleIndex = 4;
      // 
      // colEndDate
      // 
      this.colEndDate.FieldName = "EndDate";
      this.colEndDate.Name = "colEndDate";
      this.colEndDate.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      // 
      // colRemaining
      // 
      this.colRemaining.FieldName = "Remaining";
      this.colRemaining.Name = "colRemaining";
      this.colRemaining.OptionsFilter.AllowAutoFilter = false;
      this.colRemaining.OptionsFilter.AllowFilter = false;
      this.colRemaining.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      this.colRemaining.Visible = true;
      this.colRemaining.VisibleIndex = 7;
      // 
      // colCurrent
      // 
      this.colCurrent.FieldName = "Current";
      this.colCurrent.Name = "colCurrent";
      this.colCurrent.OptionsFilter.AllowAutoFilter = false;
      this.colCurrent.OptionsFilter.AllowFilter = false;
      this.colCurrent.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      // 
      // colTarget
      // 
      this.colTarget.FieldName = "Target";
      this.colTarget.Name = "colTarget";
      this.colTarget.OptionsFilter.AllowAutoFilter = false;
      this.colTarget.OptionsFilter.AllowFilter = false;
      this.colTarget.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      // 
      // colProgress
      // 
      this.colProgress.ColumnEdit = this.repProgress;
      this.colProgress.FieldName = "Progress";
      this.colProgress.Name = "colProgress";
      this.colProgress.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      this.colProgress.Visible = true;
      this.colProgress.VisibleIndex = 8;
      // 
      // repProgress
      // 
      this.repProgress.Name = "repProgress";
      this.repProgress.ShowTitle = true;
      this.repProgress.Step = 1;
      // 
      // colState
      // 
      this.colState.ColumnEdit = this.repState;
      this.colState.FieldName = "State";
      this.colState.Name = "colState";
      this.colState.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      this.colState.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
      // 
      // repState
      // 
      this.repState.AutoHeight = false;
      this.repState.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.repState.Name = "repState";
      this.repState.SmallImages = this.imcStates;
      // 
      // imcStates
      // 
      this.imcStates.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcStates.ImageStream")));
      this.imcStates.Images.SetKeyName(0, "StateYellow.png");
      this.imcStates.Images.SetKeyName(1, "StateGreen.png");
      this.imcStates.Images.SetKeyName(2, "StateBlue.png");
      this.imcStates.Images.SetKeyName(3, "StateRed.png");
      // 
      // colTimeLeft
      // 
      this.colTimeLeft.FieldName = "TimeLeft.TotalDays";
      this.colTimeLeft.Name = "colTimeLeft";
      this.colTimeLeft.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      this.colTimeLeft.Visible = true;
      this.colTimeLeft.VisibleIndex = 6;
      // 
      // colProject
      // 
      this.colProject.ColumnEdit = this.repProject;
      this.colProject.FieldName = "Project.Name";
      this.colProject.Name = "colProject";
      this.colProject.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      // 
      // repProject
      // 
      this.repProject.AutoHeight = false;
      this.repProject.Name = "repProject";
      this.repProject.NullText = "(All Projects)";
      // 
      // colComment
      // 
      this.colComment.FieldName = "Comment";
      this.colComment.Name = "colComment";
      // 
      // colFinished
      // 
      this.colFinished.FieldName = "Finished";
      this.colFinished.Name = "colFinished";
      this.colFinished.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
      this.colFinished.Visible = true;
      this.colFinished.VisibleIndex = 5;
      // 
      // mnuContext
      // 
      this.mnuContext.ItemLinks.Add(this.bmiNew);
      this.mnuContext.ItemLinks.Add(this.bmiEdit);
      this.mnuContext.ItemLinks.Add(this.bmiDelete);
      this.mnuContext.ItemLinks.Add(this.bmiClone, true);
      this.mnuContext.Name = "mnuContext";
      this.mnuContext.Ribbon = this.rbcMain;
      this.mnuContext.ShowCaption = true;
      // 
      // ChallengesView
      // 
      this.Appearance.BackColor = System.Drawing.Color.White;
      this.Appearance.Options.UseBackColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(829, 548);
      this.Controls.Add(this.grdData);
      this.Controls.Add(this.stbMain);
      this.Controls.Add(this.rbcMain);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ChallengesView";
      this.Ribbon = this.rbcMain;
      this.StatusBar = this.stbMain;
      this.Text = "";
      ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imcSmall)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imcLarge)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grvData)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repCategory)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repEvent)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repPeriod)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repProgress)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repState)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imcStates)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repProject)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mnuContext)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private TomShane.Velratec.DocumentRibbon rbcMain;
    private DevExpress.XtraBars.Ribbon.RibbonStatusBar stbMain;
    private DevExpress.XtraBars.Ribbon.RibbonPage rbpChallenges;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgChallenge;
    private TomShane.Velratec.GridControlEx grdData;
    private TomShane.Velratec.GridViewEx grvData;
    private DevExpress.XtraBars.BarButtonItem bmiNew;
    private DevExpress.Utils.ImageCollection imcSmall;
    private DevExpress.XtraBars.BarButtonItem bmiEdit;
    private DevExpress.XtraBars.BarButtonItem bmiDelete;
    private DevExpress.Utils.ImageCollection imcLarge;
    private DevExpress.XtraBars.BarButtonItem bmiRefresh;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgView;
    private DevExpress.XtraGrid.Columns.GridColumn colName;
    private DevExpress.XtraGrid.Columns.GridColumn colCategory;
    private DevExpress.XtraGrid.Columns.GridColumn colProgress;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repProgress;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repCategory;
    private DevExpress.XtraGrid.Columns.GridColumn coLEvent;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repEvent;
    private DevExpress.XtraGrid.Columns.GridColumn colType;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repType;
    private DevExpress.XtraGrid.Columns.GridColumn colPeriod;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repPeriod;
    private DevExpress.XtraGrid.Columns.GridColumn colStartDate;
    private DevExpress.XtraGrid.Columns.GridColumn colEndDate;
    private DevExpress.XtraGrid.Columns.GridColumn colRemaining;
    private DevExpress.XtraGrid.Columns.GridColumn colTarget;
    private DevExpress.XtraGrid.Columns.GridColumn colState;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repState;
    private DevExpress.Utils.ImageCollection imcStates;
    private DevExpress.XtraBars.BarButtonItem bmiClone;
    private DevExpress.XtraGrid.Columns.GridColumn colCurrent;
    private DevExpress.XtraGrid.Columns.GridColumn colTimeLeft;
    private DevExpress.XtraBars.PopupMenu mnuContext;
    private DevExpress.XtraBars.BarButtonItem bmiAllProjects;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgData;
    private DevExpress.XtraGrid.Columns.GridColumn colProject;
    private DevExpress.XtraBars.BarSubItem bmiViews;
    private DevExpress.XtraGrid.Columns.GridColumn colComment;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repProject;
    private DevExpress.XtraGrid.Columns.GridColumn colFinished;
  }
}
