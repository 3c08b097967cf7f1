namespace TomShane.Velratec
{
    partial class OverviewSummaryView
    {
        private System.ComponentModel.IContainer components;
        private DocumentRibbon rbcMain;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar stbMain;
        private DevExpress.XtraBars.Ribbon.RibbonPage rbpOverview;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgData;
        private DevExpress.Utils.ImageCollection imcSmall;
        private DevExpress.Utils.ImageCollection imcLarge;
        private DevExpress.XtraBars.BarButtonItem bmiRefresh;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgView;
        private DevExpress.XtraBars.BarButtonItem bmiAllProjects;
        private OverviewSummaryPage pnlSummary;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgFilter;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraBars.BarEditItem bmiPeriod;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repPeriod;
        private DevExpress.XtraBars.BarEditItem bmiDateFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repDateFrom;
        private DevExpress.XtraBars.BarEditItem bmiDateTo;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repDateTo;
        private DevExpress.XtraBars.BarButtonItem bmiFilterOptions;
        private DevExpress.XtraBars.PopupControlContainer pnlFilter;
        private DevExpress.XtraEditors.SimpleButton btnClearFilter;
        private System.Windows.Forms.TableLayoutPanel pnlFilterLayout;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtRegions;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtCategories;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtEvents;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtConditions;
        private DevExpress.XtraEditors.LabelControl lblRegions;
        private DevExpress.XtraEditors.LabelControl lblCategories;
        private DevExpress.XtraEditors.LabelControl lblEvents;
        private DevExpress.XtraEditors.LabelControl lblConditions;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtFeeling;
        private DevExpress.XtraEditors.LabelControl lblFeeling;
        private DevExpress.XtraBars.BarButtonItem bmiBreakdown;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverviewSummaryView));
            this.rbcMain = new DocumentRibbon();
            this.imcSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.bmiRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bmiAllProjects = new DevExpress.XtraBars.BarButtonItem();
            this.bmiPeriod = new DevExpress.XtraBars.BarEditItem();
            this.repPeriod = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bmiDateFrom = new DevExpress.XtraBars.BarEditItem();
            this.repDateFrom = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.bmiDateTo = new DevExpress.XtraBars.BarEditItem();
            this.repDateTo = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.bmiFilterOptions = new DevExpress.XtraBars.BarButtonItem();
            this.pnlFilter = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.btnClearFilter = new DevExpress.XtraEditors.SimpleButton();
            this.pnlFilterLayout = new System.Windows.Forms.TableLayoutPanel();
            this.txtFeeling = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.lblFeeling = new DevExpress.XtraEditors.LabelControl();
            this.txtRegions = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.txtCategories = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.txtEvents = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.txtConditions = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.lblRegions = new DevExpress.XtraEditors.LabelControl();
            this.lblCategories = new DevExpress.XtraEditors.LabelControl();
            this.lblEvents = new DevExpress.XtraEditors.LabelControl();
            this.lblConditions = new DevExpress.XtraEditors.LabelControl();
            this.bmiBreakdown = new DevExpress.XtraBars.BarButtonItem();
            this.imcLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.rbpOverview = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbgFilter = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbgData = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.stbMain = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.pnlSummary = new OverviewSummaryPage();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateFrom.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateTo.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilter)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.pnlFilterLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFeeling.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategories.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEvents.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConditions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcLarge)).BeginInit();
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
            this.bmiRefresh,
            this.bmiAllProjects,
            this.bmiPeriod,
            this.bmiDateFrom,
            this.bmiDateTo,
            this.bmiFilterOptions,
            this.bmiBreakdown});
            this.rbcMain.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
            this.rbcMain.LargeImages = this.imcLarge;
            this.rbcMain.Location = new System.Drawing.Point(0, 0);
            this.rbcMain.MaxItemId = 18;
            this.rbcMain.Name = "rbcMain";
            this.rbcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rbpOverview});
            this.rbcMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repPeriod,
            this.repDateFrom,
            this.repDateTo});
            this.rbcMain.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.rbcMain.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.rbcMain.ShowToolbarCustomizeItem = false;
            this.rbcMain.Size = new System.Drawing.Size(794, 144);
            this.rbcMain.StatusBar = this.stbMain;
            this.rbcMain.Toolbar.ShowCustomizeItem = false;
            this.rbcMain.TransparentEditors = true;
            // 
            // imcSmall
            // 
            this.imcSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcSmall.ImageStream")));
            this.imcSmall.Images.SetKeyName(0, "Refresh.png");
            this.imcSmall.Images.SetKeyName(1, "AutoSize.png");
            this.imcSmall.Images.SetKeyName(2, "AllProjects.png");
            this.imcSmall.Images.SetKeyName(3, "ActivityExport.png");
            this.imcSmall.Images.SetKeyName(4, "Date.png");
            this.imcSmall.Images.SetKeyName(5, "Filter.png");
            this.imcSmall.Images.SetKeyName(6, "FilterOptions.png");
            this.imcSmall.Images.SetKeyName(7, "Breakdown.png");
            // 
            // bmiRefresh
            // 
            this.bmiRefresh.Caption = "Refresh";
            this.bmiRefresh.Id = 8;
            this.bmiRefresh.ImageIndex = 0;
            this.bmiRefresh.LargeImageIndex = 0;
            this.bmiRefresh.Name = "bmiRefresh";
            this.bmiRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiRefresh_ItemClick);
            // 
            // bmiAllProjects
            // 
            this.bmiAllProjects.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiAllProjects.Caption = "All\r\nProjects";
            this.bmiAllProjects.Id = 10;
            this.bmiAllProjects.ImageIndex = 2;
            this.bmiAllProjects.LargeImageIndex = 1;
            this.bmiAllProjects.Name = "bmiAllProjects";
            this.bmiAllProjects.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiAllProjects_ItemClick);
            // 
            // bmiPeriod
            // 
            this.bmiPeriod.Caption = "Period:";
            this.bmiPeriod.Edit = this.repPeriod;
            this.bmiPeriod.Id = 13;
            this.bmiPeriod.ImageIndex = 4;
            this.bmiPeriod.LargeImageIndex = 4;
            this.bmiPeriod.Name = "bmiPeriod";
            this.bmiPeriod.Width = 128;
            this.bmiPeriod.EditValueChanged += new System.EventHandler(this.bmiPeriod_EditValueChanged);
            // 
            // repPeriod
            // 
            this.repPeriod.AutoHeight = false;
            this.repPeriod.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repPeriod.Name = "repPeriod";
            this.repPeriod.NullText = "";
            this.repPeriod.UseParentBackground = true;
            // 
            // bmiDateFrom
            // 
            this.bmiDateFrom.Caption = "From:";
            this.bmiDateFrom.Edit = this.repDateFrom;
            this.bmiDateFrom.EditValue = new System.DateTime(2000, 1, 1, 19, 45, 52, 0);
            this.bmiDateFrom.Id = 14;
            this.bmiDateFrom.ImageIndex = 4;
            this.bmiDateFrom.LargeImageIndex = 4;
            this.bmiDateFrom.Name = "bmiDateFrom";
            this.bmiDateFrom.Width = 128;
            this.bmiDateFrom.EditValueChanged += new System.EventHandler(this.bmiDateFrom_EditValueChanged);
            // 
            // repDateFrom
            // 
            this.repDateFrom.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repDateFrom.AutoHeight = false;
            this.repDateFrom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repDateFrom.Name = "repDateFrom";
            this.repDateFrom.UseParentBackground = true;
            this.repDateFrom.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // bmiDateTo
            // 
            this.bmiDateTo.Caption = "To:";
            this.bmiDateTo.Edit = this.repDateTo;
            this.bmiDateTo.EditValue = new System.DateTime(2020, 1, 1, 19, 46, 49, 0);
            this.bmiDateTo.Id = 15;
            this.bmiDateTo.ImageIndex = 4;
            this.bmiDateTo.LargeImageIndex = 4;
            this.bmiDateTo.Name = "bmiDateTo";
            this.bmiDateTo.Width = 128;
            this.bmiDateTo.EditValueChanged += new System.EventHandler(this.bmiDateTo_EditValueChanged);
            // 
            // repDateTo
            // 
            this.repDateTo.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repDateTo.AutoHeight = false;
            this.repDateTo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repDateTo.Name = "repDateTo";
            this.repDateTo.UseParentBackground = true;
            this.repDateTo.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // bmiFilterOptions
            // 
            this.bmiFilterOptions.ActAsDropDown = true;
            this.bmiFilterOptions.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bmiFilterOptions.Caption = "Settings";
            this.bmiFilterOptions.DropDownControl = this.pnlFilter;
            this.bmiFilterOptions.Id = 16;
            this.bmiFilterOptions.ImageIndex = 6;
            this.bmiFilterOptions.LargeImageIndex = 6;
            this.bmiFilterOptions.Name = "bmiFilterOptions";
            // 
            // pnlFilter
            // 
            this.pnlFilter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlFilter.CloseOnOuterMouseClick = false;
            this.pnlFilter.Controls.Add(this.btnClearFilter);
            this.pnlFilter.Controls.Add(this.pnlFilterLayout);
            this.pnlFilter.Location = new System.Drawing.Point(72, 200);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Padding = new System.Windows.Forms.Padding(8);
            this.pnlFilter.Size = new System.Drawing.Size(240, 176);
            this.pnlFilter.TabIndex = 9;
            this.pnlFilter.Visible = false;
            // 
            // btnClearFilter
            // 
            this.btnClearFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnClearFilter.Location = new System.Drawing.Point(8, 144);
            this.btnClearFilter.Name = "btnClearFilter";
            this.btnClearFilter.Size = new System.Drawing.Size(224, 24);
            this.btnClearFilter.TabIndex = 6;
            this.btnClearFilter.Text = "Clear";
            this.btnClearFilter.Click += new System.EventHandler(this.btnClearFilter_Click);
            // 
            // pnlFilterLayout
            // 
            this.pnlFilterLayout.AutoSize = true;
            this.pnlFilterLayout.ColumnCount = 2;
            this.pnlFilterLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.pnlFilterLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.pnlFilterLayout.Controls.Add(this.txtFeeling, 1, 3);
            this.pnlFilterLayout.Controls.Add(this.lblFeeling, 0, 3);
            this.pnlFilterLayout.Controls.Add(this.txtRegions, 1, 0);
            this.pnlFilterLayout.Controls.Add(this.txtCategories, 1, 1);
            this.pnlFilterLayout.Controls.Add(this.txtEvents, 1, 2);
            this.pnlFilterLayout.Controls.Add(this.txtConditions, 1, 4);
            this.pnlFilterLayout.Controls.Add(this.lblRegions, 0, 0);
            this.pnlFilterLayout.Controls.Add(this.lblCategories, 0, 1);
            this.pnlFilterLayout.Controls.Add(this.lblEvents, 0, 2);
            this.pnlFilterLayout.Controls.Add(this.lblConditions, 0, 4);
            this.pnlFilterLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFilterLayout.Location = new System.Drawing.Point(8, 8);
            this.pnlFilterLayout.Name = "pnlFilterLayout";
            this.pnlFilterLayout.RowCount = 5;
            this.pnlFilterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlFilterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlFilterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlFilterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlFilterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlFilterLayout.Size = new System.Drawing.Size(224, 130);
            this.pnlFilterLayout.TabIndex = 5;
            // 
            // txtFeeling
            // 
            this.txtFeeling.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFeeling.Location = new System.Drawing.Point(92, 81);
            this.txtFeeling.Name = "txtFeeling";
            this.txtFeeling.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtFeeling.Size = new System.Drawing.Size(129, 20);
            this.txtFeeling.TabIndex = 14;
            // 
            // lblFeeling
            // 
            this.lblFeeling.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblFeeling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFeeling.Location = new System.Drawing.Point(3, 81);
            this.lblFeeling.Name = "lblFeeling";
            this.lblFeeling.Size = new System.Drawing.Size(83, 20);
            this.lblFeeling.TabIndex = 13;
            this.lblFeeling.Text = "Feeling:";
            // 
            // txtRegions
            // 
            this.txtRegions.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtRegions.Location = new System.Drawing.Point(92, 3);
            this.txtRegions.Name = "txtRegions";
            this.txtRegions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtRegions.Size = new System.Drawing.Size(129, 20);
            this.txtRegions.TabIndex = 5;
            // 
            // txtCategories
            // 
            this.txtCategories.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtCategories.Location = new System.Drawing.Point(92, 29);
            this.txtCategories.Name = "txtCategories";
            this.txtCategories.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtCategories.Size = new System.Drawing.Size(129, 20);
            this.txtCategories.TabIndex = 6;
            // 
            // txtEvents
            // 
            this.txtEvents.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtEvents.Location = new System.Drawing.Point(92, 55);
            this.txtEvents.Name = "txtEvents";
            this.txtEvents.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEvents.Size = new System.Drawing.Size(129, 20);
            this.txtEvents.TabIndex = 7;
            // 
            // txtConditions
            // 
            this.txtConditions.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtConditions.Location = new System.Drawing.Point(92, 107);
            this.txtConditions.Name = "txtConditions";
            this.txtConditions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtConditions.Size = new System.Drawing.Size(129, 20);
            this.txtConditions.TabIndex = 8;
            // 
            // lblRegions
            // 
            this.lblRegions.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblRegions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRegions.Location = new System.Drawing.Point(3, 3);
            this.lblRegions.Name = "lblRegions";
            this.lblRegions.Size = new System.Drawing.Size(83, 20);
            this.lblRegions.TabIndex = 9;
            this.lblRegions.Text = "Regions:";
            // 
            // lblCategories
            // 
            this.lblCategories.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCategories.Location = new System.Drawing.Point(3, 29);
            this.lblCategories.Name = "lblCategories";
            this.lblCategories.Size = new System.Drawing.Size(83, 20);
            this.lblCategories.TabIndex = 10;
            this.lblCategories.Text = "Categories:";
            // 
            // lblEvents
            // 
            this.lblEvents.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEvents.Location = new System.Drawing.Point(3, 55);
            this.lblEvents.Name = "lblEvents";
            this.lblEvents.Size = new System.Drawing.Size(83, 20);
            this.lblEvents.TabIndex = 11;
            this.lblEvents.Text = "Events:";
            // 
            // lblConditions
            // 
            this.lblConditions.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConditions.Location = new System.Drawing.Point(3, 107);
            this.lblConditions.Name = "lblConditions";
            this.lblConditions.Size = new System.Drawing.Size(83, 20);
            this.lblConditions.TabIndex = 12;
            this.lblConditions.Text = "Conditions:";
            // 
            // bmiBreakdown
            // 
            this.bmiBreakdown.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiBreakdown.Caption = "Break\r\nDown";
            this.bmiBreakdown.Down = true;
            this.bmiBreakdown.Id = 17;
            this.bmiBreakdown.ImageIndex = 7;
            this.bmiBreakdown.LargeImageIndex = 7;
            this.bmiBreakdown.Name = "bmiBreakdown";
            this.bmiBreakdown.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiBreakdown_DownChanged);
            // 
            // imcLarge
            // 
            this.imcLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.imcLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcLarge.ImageStream")));
            this.imcLarge.Images.SetKeyName(0, "Refresh_.png");
            this.imcLarge.Images.SetKeyName(1, "AllProjects_.png");
            this.imcLarge.Images.SetKeyName(2, "AutoSize_.png");
            this.imcLarge.Images.SetKeyName(3, "ActivityExport_.png");
            this.imcLarge.Images.SetKeyName(4, "Date_.png");
            this.imcLarge.Images.SetKeyName(5, "Filter_.png");
            this.imcLarge.Images.SetKeyName(6, "FilterOptions_.png");
            this.imcLarge.Images.SetKeyName(7, "Breakdown_.png");
            // 
            // rbpOverview
            // 
            this.rbpOverview.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbgFilter,
            this.rbgData,
            this.rbgView});
            this.rbpOverview.Name = "rbpOverview";
            this.rbpOverview.Text = "Overview";
            // 
            // rbgFilter
            // 
            this.rbgFilter.ItemLinks.Add(this.bmiPeriod);
            this.rbgFilter.ItemLinks.Add(this.bmiDateFrom);
            this.rbgFilter.ItemLinks.Add(this.bmiDateTo);
            this.rbgFilter.ItemLinks.Add(this.bmiFilterOptions);
            this.rbgFilter.Name = "rbgFilter";
            this.rbgFilter.ShowCaptionButton = false;
            this.rbgFilter.Text = "Filter";
            // 
            // rbgData
            // 
            this.rbgData.ItemLinks.Add(this.bmiAllProjects);
            this.rbgData.Name = "rbgData";
            this.rbgData.ShowCaptionButton = false;
            this.rbgData.Text = "Data";
            // 
            // rbgView
            // 
            this.rbgView.ItemLinks.Add(this.bmiBreakdown, true);
            this.rbgView.ItemLinks.Add(this.bmiRefresh, true);
            this.rbgView.Name = "rbgView";
            this.rbgView.ShowCaptionButton = false;
            this.rbgView.Text = "View";
            // 
            // stbMain
            // 
            this.stbMain.Location = new System.Drawing.Point(0, 514);
            this.stbMain.Name = "stbMain";
            this.stbMain.Ribbon = this.rbcMain;
            this.stbMain.Size = new System.Drawing.Size(794, 31);
            // 
            // pnlSummary
            // 
            this.pnlSummary.BackColor = System.Drawing.Color.Transparent;
            this.pnlSummary.Breakdown = OverviewSummaryBreakdown.Category;
            this.pnlSummary.BreakdownVisible = true;
            this.pnlSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSummary.Location = new System.Drawing.Point(0, 144);
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.Size = new System.Drawing.Size(794, 370);
            this.pnlSummary.TabIndex = 2;
            // 
            // barEditItem1
            // 
            this.barEditItem1.Edit = null;
            this.barEditItem1.Id = 51;
            this.barEditItem1.ImageIndex = 5;
            this.barEditItem1.LargeImageIndex = 5;
            this.barEditItem1.Name = "barEditItem1";
            this.barEditItem1.Width = 128;
            // 
            // OverviewSummaryView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 545);
            this.Controls.Add(this.pnlFilter);
            this.Controls.Add(this.pnlSummary);
            this.Controls.Add(this.stbMain);
            this.Controls.Add(this.rbcMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OverviewSummaryView";
            this.Ribbon = this.rbcMain;
            this.StatusBar = this.stbMain;
            this.Text = "Overview: Summary";
            ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateFrom.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateTo.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilter)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.pnlFilterLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFeeling.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategories.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEvents.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConditions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcLarge)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
