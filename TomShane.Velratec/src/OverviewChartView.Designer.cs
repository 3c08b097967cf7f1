namespace TomShane.Velratec {
    partial class OverviewChartView {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverviewChartView));
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel1 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView1 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.RegressionLine regressionLine1 = new DevExpress.XtraCharts.RegressionLine();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel2 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView2 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            this.ilSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.ilLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.chartMain = new DevExpress.XtraCharts.ChartControl();
            this.pnlFilter = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.btnClearFilter = new DevExpress.XtraEditors.SimpleButton();
            this.pnlFilterLayout = new System.Windows.Forms.TableLayoutPanel();
            this.txtFeeling = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.rbcOverview = new TomShane.Velratec.DocumentRibbon();
            this.bmiDateFrom = new DevExpress.XtraBars.BarEditItem();
            this.repDateFrom = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.bmiDateTo = new DevExpress.XtraBars.BarEditItem();
            this.repDateTo = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.bmiApplyFilter = new DevExpress.XtraBars.BarCheckItem();
            this.bmiInterval = new DevExpress.XtraBars.BarEditItem();
            this.repInterval = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bmiFunction = new DevExpress.XtraBars.BarEditItem();
            this.repFunction = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bmiQuantity = new DevExpress.XtraBars.BarEditItem();
            this.repValue = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bmiRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bmiBarLabels = new DevExpress.XtraBars.BarCheckItem();
            this.bmiAxisValues = new DevExpress.XtraBars.BarCheckItem();
            this.bmiGridLines = new DevExpress.XtraBars.BarCheckItem();
            this.bmiEmptyIntervals = new DevExpress.XtraBars.BarCheckItem();
            this.bmiInstantMode = new DevExpress.XtraBars.BarCheckItem();
            this.bmiAdjustRanges = new DevExpress.XtraBars.BarButtonItem();
            this.bmiTrendLine = new DevExpress.XtraBars.BarButtonItem();
            this.bmiFilterOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bmiAllProjects = new DevExpress.XtraBars.BarCheckItem();
            this.bmiPeriod = new DevExpress.XtraBars.BarEditItem();
            this.repPeriod = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bsiTotal = new DevExpress.XtraBars.BarStaticItem();
            this.bsiAverage = new DevExpress.XtraBars.BarStaticItem();
            this.bsiMinimum = new DevExpress.XtraBars.BarStaticItem();
            this.bsiMaximum = new DevExpress.XtraBars.BarStaticItem();
            this.bsiImage = new DevExpress.XtraBars.BarStaticItem();
            this.rbpOverview = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbgFilter = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbgData = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.lblFeeling = new DevExpress.XtraEditors.LabelControl();
            this.txtRegions = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.txtCategories = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.txtEvents = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.txtConditions = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.lblRegions = new DevExpress.XtraEditors.LabelControl();
            this.lblCategories = new DevExpress.XtraEditors.LabelControl();
            this.lblEvents = new DevExpress.XtraEditors.LabelControl();
            this.lblConditions = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ilSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(regressionLine1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilter)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.pnlFilterLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFeeling.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbcOverview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateFrom.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateTo.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repFunction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategories.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEvents.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConditions.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ilSmall
            // 
            this.ilSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ilSmall.ImageStream")));
            this.ilSmall.Images.SetKeyName(0, "AdjustRanges.png");
            this.ilSmall.Images.SetKeyName(1, "AxisLabels.png");
            this.ilSmall.Images.SetKeyName(2, "BarLabels.png");
            this.ilSmall.Images.SetKeyName(3, "Categories.png");
            this.ilSmall.Images.SetKeyName(4, "Conditions.png");
            this.ilSmall.Images.SetKeyName(5, "Date.png");
            this.ilSmall.Images.SetKeyName(6, "EmptyIntervals.png");
            this.ilSmall.Images.SetKeyName(7, "Filter.png");
            this.ilSmall.Images.SetKeyName(8, "Function.png");
            this.ilSmall.Images.SetKeyName(9, "GridLines.png");
            this.ilSmall.Images.SetKeyName(10, "InstantMode.png");
            this.ilSmall.Images.SetKeyName(11, "Refresh.png");
            this.ilSmall.Images.SetKeyName(12, "Regions.png");
            this.ilSmall.Images.SetKeyName(13, "ResetPeriod.png");
            this.ilSmall.Images.SetKeyName(14, "Summary.png");
            this.ilSmall.Images.SetKeyName(15, "Value.png");
            this.ilSmall.Images.SetKeyName(16, "TrendLine.png");
            this.ilSmall.Images.SetKeyName(17, "FilterOptions.png");
            this.ilSmall.Images.SetKeyName(18, "AllProjects.png");
            this.ilSmall.Images.SetKeyName(19, "List.png");
            // 
            // ilLarge
            // 
            this.ilLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.ilLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ilLarge.ImageStream")));
            this.ilLarge.Images.SetKeyName(0, "AdjustRanges_.png");
            this.ilLarge.Images.SetKeyName(1, "AxisLabels_.png");
            this.ilLarge.Images.SetKeyName(2, "BarLabels_.png");
            this.ilLarge.Images.SetKeyName(3, "Categories_.png");
            this.ilLarge.Images.SetKeyName(4, "Conditions_.png");
            this.ilLarge.Images.SetKeyName(5, "Date_.png");
            this.ilLarge.Images.SetKeyName(6, "EmptyIntervals_.png");
            this.ilLarge.Images.SetKeyName(7, "Filter_.png");
            this.ilLarge.Images.SetKeyName(8, "Function_.png");
            this.ilLarge.Images.SetKeyName(9, "GridLines_.png");
            this.ilLarge.Images.SetKeyName(10, "InstantMode_.png");
            this.ilLarge.Images.SetKeyName(11, "Refresh_.png");
            this.ilLarge.Images.SetKeyName(12, "Regions_.png");
            this.ilLarge.Images.SetKeyName(13, "ResetPeriod_.png");
            this.ilLarge.Images.SetKeyName(14, "Summary_.png");
            this.ilLarge.Images.SetKeyName(15, "Value_.png");
            this.ilLarge.Images.SetKeyName(16, "TrendLine_.png");
            this.ilLarge.Images.SetKeyName(17, "FilterOptions_.png");
            this.ilLarge.Images.SetKeyName(18, "AllProjects_.png");
            // 
            // chartMain
            // 
            this.chartMain.BorderOptions.Visible = false;
            this.chartMain.CacheToMemory = true;
            this.chartMain.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            xyDiagram1.AxisX.GridLines.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dot;
            xyDiagram1.AxisX.GridLines.Visible = true;
            xyDiagram1.AxisX.Label.Angle = 90;
            xyDiagram1.AxisX.Label.MaxLineCount = 2;
            xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Tickmarks.Length = 4;
            xyDiagram1.AxisX.Tickmarks.MinorVisible = false;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.DateTimeGridAlignment = DevExpress.XtraCharts.DateTimeMeasurementUnit.Minute;
            xyDiagram1.AxisY.DateTimeMeasureUnit = DevExpress.XtraCharts.DateTimeMeasurementUnit.Minute;
            xyDiagram1.AxisY.DateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.ShortTime;
            xyDiagram1.AxisY.GridLines.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dot;
            xyDiagram1.AxisY.Interlaced = true;
            xyDiagram1.AxisY.InterlacedFillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            xyDiagram1.AxisY.MinorCount = 4;
            xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Tickmarks.Length = 4;
            xyDiagram1.AxisY.Tickmarks.MinorVisible = false;
            xyDiagram1.AxisY.Title.Antialiasing = false;
            xyDiagram1.AxisY.Title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            xyDiagram1.AxisY.Title.Text = "";
            xyDiagram1.AxisY.Title.TextColor = System.Drawing.Color.DarkGray;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.DefaultPane.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            xyDiagram1.DefaultPane.BorderVisible = false;
            xyDiagram1.DefaultPane.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            xyDiagram1.Margins.Bottom = 0;
            xyDiagram1.Margins.Left = 0;
            xyDiagram1.Margins.Right = 0;
            xyDiagram1.Margins.Top = 0;
            xyDiagram1.PaneDistance = 0;
            this.chartMain.Diagram = xyDiagram1;
            this.chartMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartMain.EmptyChartText.Antialiasing = false;
            this.chartMain.EmptyChartText.Font = new System.Drawing.Font("Tahoma", 8F);
            this.chartMain.EmptyChartText.Text = "There are no data to represent in the chart.";
            this.chartMain.Legend.Visible = false;
            this.chartMain.Location = new System.Drawing.Point(0, 144);
            this.chartMain.Name = "chartMain";
            this.chartMain.Padding.Bottom = 16;
            this.chartMain.Padding.Left = 16;
            this.chartMain.Padding.Right = 16;
            this.chartMain.Padding.Top = 16;
            this.chartMain.RefreshDataOnRepaint = false;
            this.chartMain.SeriesDataMember = "Distance";
            series1.ArgumentDataMember = "Argument";
            sideBySideBarSeriesLabel1.LineLength = 8;
            sideBySideBarSeriesLabel1.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dot;
            sideBySideBarSeriesLabel1.LineVisible = true;
            sideBySideBarSeriesLabel1.ResolveOverlappingMode = DevExpress.XtraCharts.ResolveOverlappingMode.Default;
            sideBySideBarSeriesLabel1.Shadow.Size = 1;
            series1.Label = sideBySideBarSeriesLabel1;
            series1.Name = "Series";
            series1.ShowInLegend = false;
            series1.ValueDataMembersSerializable = "Value";
            sideBySideBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            regressionLine1.Color = System.Drawing.Color.Red;
            regressionLine1.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dash;
            regressionLine1.Name = "TrendLine";
            sideBySideBarSeriesView1.Indicators.AddRange(new DevExpress.XtraCharts.Indicator[] {
            regressionLine1});
            sideBySideBarSeriesView1.BarWidth = 1D;
            sideBySideBarSeriesView1.Shadow.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            sideBySideBarSeriesView1.Shadow.Size = 1;
            sideBySideBarSeriesView1.Transparency = ((byte)(96));
            series1.View = sideBySideBarSeriesView1;
            this.chartMain.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            sideBySideBarSeriesLabel2.LineVisible = true;
            this.chartMain.SeriesTemplate.Label = sideBySideBarSeriesLabel2;
            sideBySideBarSeriesView2.BarWidth = 1.5D;
            this.chartMain.SeriesTemplate.View = sideBySideBarSeriesView2;
            this.chartMain.SeriesTemplate.Visible = false;
            this.chartMain.SideBySideBarDistanceFixed = 0;
            this.chartMain.Size = new System.Drawing.Size(1007, 351);
            this.chartMain.SmallChartText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chartMain.SmallChartText.Text = "";
            this.chartMain.TabIndex = 0;
            chartTitle1.Alignment = System.Drawing.StringAlignment.Far;
            chartTitle1.Antialiasing = false;
            chartTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            chartTitle1.Text = "Total: 0,0";
            chartTitle1.Visible = false;
            this.chartMain.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // pnlFilter
            // 
            this.pnlFilter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlFilter.CloseOnOuterMouseClick = false;
            this.pnlFilter.Controls.Add(this.btnClearFilter);
            this.pnlFilter.Controls.Add(this.pnlFilterLayout);
            this.pnlFilter.Location = new System.Drawing.Point(120, 192);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Padding = new System.Windows.Forms.Padding(8);
            this.pnlFilter.Ribbon = this.rbcOverview;
            this.pnlFilter.Size = new System.Drawing.Size(240, 176);
            this.pnlFilter.TabIndex = 8;
            this.pnlFilter.Visible = false;
            // 
            // btnClearFilter
            // 
            this.btnClearFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnClearFilter.Location = new System.Drawing.Point(8, 144);
            this.btnClearFilter.Name = "btnClearFilter";
            this.btnClearFilter.Size = new System.Drawing.Size(224, 24);
            this.btnClearFilter.TabIndex = 6;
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
            this.pnlFilterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlFilterLayout.Size = new System.Drawing.Size(224, 130);
            this.pnlFilterLayout.TabIndex = 5;
            // 
            // txtFeeling
            // 
            this.txtFeeling.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFeeling.Location = new System.Drawing.Point(92, 81);
            this.txtFeeling.MenuManager = this.rbcOverview;
            this.txtFeeling.Name = "txtFeeling";
            this.txtFeeling.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtFeeling.Size = new System.Drawing.Size(129, 20);
            this.txtFeeling.TabIndex = 15;
            // 
            // rbcOverview
            // 
            this.rbcOverview.ApplicationButtonText = null;
            this.rbcOverview.AutoSizeItems = true;
            this.rbcOverview.ExpandCollapseItem.Id = 0;
            this.rbcOverview.Images = this.ilSmall;
            this.rbcOverview.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.rbcOverview.ExpandCollapseItem,
            this.bmiDateFrom,
            this.bmiDateTo,
            this.bmiApplyFilter,
            this.bmiInterval,
            this.bmiFunction,
            this.bmiQuantity,
            this.bmiRefresh,
            this.bmiBarLabels,
            this.bmiAxisValues,
            this.bmiGridLines,
            this.bmiEmptyIntervals,
            this.bmiInstantMode,
            this.bmiAdjustRanges,
            this.bmiTrendLine,
            this.bmiFilterOptions,
            this.bmiAllProjects,
            bmiPeriod,
            bsiTotal,
            bsiAverage,
            bsiMinimum,
            bsiMaximum,
            bsiImage});
            this.rbcOverview.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
            this.rbcOverview.LargeImages = this.ilLarge;
            this.rbcOverview.Location = new System.Drawing.Point(0, 0);
            this.rbcOverview.MaxItemId = 57;
            this.rbcOverview.Name = "rbcOverview";
            this.rbcOverview.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rbpOverview});
            this.rbcOverview.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repDateFrom,
            this.repDateTo,
            this.repFunction,
            this.repInterval,
            this.repValue,
            repPeriod});
            this.rbcOverview.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.rbcOverview.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.rbcOverview.ShowToolbarCustomizeItem = false;
            this.rbcOverview.Size = new System.Drawing.Size(1007, 144);
            this.rbcOverview.StatusBar = this.ribbonStatusBar1;
            this.rbcOverview.Toolbar.ShowCustomizeItem = false;
            this.rbcOverview.TransparentEditors = true;
            // 
            // bmiDateFrom
            // 
            this.bmiDateFrom.Edit = this.repDateFrom;
            this.bmiDateFrom.EditValue = "1.1.2000";
            this.bmiDateFrom.Id = 1;
            this.bmiDateFrom.ImageIndex = 5;
            this.bmiDateFrom.LargeImageIndex = 5;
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
            this.repDateFrom.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // bmiDateTo
            // 
            this.bmiDateTo.Edit = this.repDateTo;
            this.bmiDateTo.EditValue = "1.1.2020";
            this.bmiDateTo.Id = 2;
            this.bmiDateTo.ImageIndex = 5;
            this.bmiDateTo.LargeImageIndex = 5;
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
            this.repDateTo.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // bmiApplyFilter
            // 
            this.bmiApplyFilter.Id = 4;
            this.bmiApplyFilter.ImageIndex = 7;
            this.bmiApplyFilter.LargeImageIndex = 7;
            this.bmiApplyFilter.Name = "bmiApplyFilter";
            this.bmiApplyFilter.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bmiApplyFilter.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiFilter_CheckedChanged);
            // 
            // bmiInterval
            // 
            this.bmiInterval.Edit = this.repInterval;
            this.bmiInterval.Id = 5;
            this.bmiInterval.ImageIndex = 14;
            this.bmiInterval.LargeImageIndex = 14;
            this.bmiInterval.Name = "bmiInterval";
            this.bmiInterval.Width = 128;
            this.bmiInterval.EditValueChanged += new System.EventHandler(this.bmiInterval_EditValueChanged);
            // 
            // repInterval
            // 
            this.repInterval.AutoHeight = false;
            this.repInterval.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repInterval.Name = "repInterval";
            // 
            // bmiFunction
            // 
            this.bmiFunction.Edit = this.repFunction;
            this.bmiFunction.Id = 6;
            this.bmiFunction.ImageIndex = 8;
            this.bmiFunction.LargeImageIndex = 8;
            this.bmiFunction.Name = "bmiFunction";
            this.bmiFunction.Width = 128;
            this.bmiFunction.EditValueChanged += new System.EventHandler(this.bmiFunction_EditValueChanged);
            // 
            // repFunction
            // 
            this.repFunction.AutoHeight = false;
            this.repFunction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repFunction.Name = "repFunction";
            // 
            // bmiQuantity
            // 
            this.bmiQuantity.Edit = this.repValue;
            this.bmiQuantity.Id = 7;
            this.bmiQuantity.ImageIndex = 15;
            this.bmiQuantity.LargeImageIndex = 15;
            this.bmiQuantity.Name = "bmiQuantity";
            this.bmiQuantity.Width = 128;
            this.bmiQuantity.EditValueChanged += new System.EventHandler(this.bmiValue_EditValueChanged);
            // 
            // repValue
            // 
            this.repValue.AutoHeight = false;
            this.repValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repValue.Name = "repValue";
            // 
            // bmiRefresh
            // 
            this.bmiRefresh.Id = 9;
            this.bmiRefresh.ImageIndex = 11;
            this.bmiRefresh.LargeImageIndex = 11;
            this.bmiRefresh.Name = "bmiRefresh";
            this.bmiRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiUpdate_ItemClick);
            // 
            // bmiBarLabels
            // 
            this.bmiBarLabels.Checked = true;
            this.bmiBarLabels.Id = 10;
            this.bmiBarLabels.ImageIndex = 2;
            this.bmiBarLabels.LargeImageIndex = 2;
            this.bmiBarLabels.Name = "bmiBarLabels";
            this.bmiBarLabels.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bmiBarLabels.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.SetupSwitches);
            // 
            // bmiAxisValues
            // 
            this.bmiAxisValues.Checked = true;
            this.bmiAxisValues.Id = 11;
            this.bmiAxisValues.ImageIndex = 1;
            this.bmiAxisValues.LargeImageIndex = 1;
            this.bmiAxisValues.Name = "bmiAxisValues";
            this.bmiAxisValues.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bmiAxisValues.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.SetupSwitches);
            // 
            // bmiGridLines
            // 
            this.bmiGridLines.Checked = true;
            this.bmiGridLines.Id = 13;
            this.bmiGridLines.ImageIndex = 9;
            this.bmiGridLines.LargeImageIndex = 9;
            this.bmiGridLines.Name = "bmiGridLines";
            this.bmiGridLines.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bmiGridLines.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.SetupSwitches);
            // 
            // bmiEmptyIntervals
            // 
            this.bmiEmptyIntervals.Id = 16;
            this.bmiEmptyIntervals.ImageIndex = 6;
            this.bmiEmptyIntervals.LargeImageIndex = 6;
            this.bmiEmptyIntervals.Name = "bmiEmptyIntervals";
            this.bmiEmptyIntervals.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiEmptyIntervals_CheckedChanged);
            // 
            // bmiInstantMode
            // 
            this.bmiInstantMode.Id = 18;
            this.bmiInstantMode.ImageIndex = 10;
            this.bmiInstantMode.LargeImageIndex = 10;
            this.bmiInstantMode.Name = "bmiInstantMode";
            this.bmiInstantMode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bmiInstantMode.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiInstantMode_CheckedChanged);
            // 
            // bmiAdjustRanges
            // 
            this.bmiAdjustRanges.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiAdjustRanges.Id = 45;
            this.bmiAdjustRanges.ImageIndex = 0;
            this.bmiAdjustRanges.LargeImageIndex = 0;
            this.bmiAdjustRanges.Name = "bmiAdjustRanges";
            this.bmiAdjustRanges.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetupSwitches);
            // 
            // bmiTrendLine
            // 
            this.bmiTrendLine.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiTrendLine.Id = 46;
            this.bmiTrendLine.ImageIndex = 16;
            this.bmiTrendLine.LargeImageIndex = 16;
            this.bmiTrendLine.Name = "bmiTrendLine";
            this.bmiTrendLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetupSwitches);
            // 
            // bmiFilterOptions
            // 
            this.bmiFilterOptions.ActAsDropDown = true;
            this.bmiFilterOptions.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bmiFilterOptions.DropDownControl = this.pnlFilter;
            this.bmiFilterOptions.Id = 47;
            this.bmiFilterOptions.ImageIndex = 17;
            this.bmiFilterOptions.LargeImageIndex = 17;
            this.bmiFilterOptions.Name = "bmiFilterOptions";
            // 
            // bmiAllProjects
            // 
            this.bmiAllProjects.Id = 49;
            this.bmiAllProjects.ImageIndex = 18;
            this.bmiAllProjects.LargeImageIndex = 18;
            this.bmiAllProjects.Name = "bmiAllProjects";
            this.bmiAllProjects.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiAllProjects_CheckedChanged);
            // 
            // bmiPeriod
            // 
            this.bmiPeriod.Edit = this.repPeriod;
            this.bmiPeriod.Id = 51;
            this.bmiPeriod.ImageIndex = 5;
            this.bmiPeriod.LargeImageIndex = 5;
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
            // 
            // bsiTotal
            // 
            this.bsiTotal.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiTotal.Caption = "-";
            this.bsiTotal.Id = 52;
            this.bsiTotal.Name = "bsiTotal";
            this.bsiTotal.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiTotal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bsiAverage
            // 
            this.bsiAverage.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiAverage.Caption = "-";
            this.bsiAverage.Id = 53;
            this.bsiAverage.Name = "bsiAverage";
            this.bsiAverage.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiAverage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bsiMinimum
            // 
            this.bsiMinimum.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiMinimum.Caption = "-";
            this.bsiMinimum.Id = 54;
            this.bsiMinimum.Name = "bsiMinimum";
            this.bsiMinimum.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiMinimum.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bsiMaximum
            // 
            this.bsiMaximum.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiMaximum.Caption = "-";
            this.bsiMaximum.Id = 55;
            this.bsiMaximum.Name = "bsiMaximum";
            this.bsiMaximum.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiMaximum.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bsiImage
            // 
            this.bsiImage.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiImage.Id = 56;
            this.bsiImage.ImageIndex = 19;
            this.bsiImage.Name = "bsiImage";
            this.bsiImage.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiImage.Width = 24;
            // 
            // rbpOverview
            // 
            this.rbpOverview.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbgFilter,
            this.rbgData,
            this.rbgView});
            this.rbpOverview.Name = "rbpOverview";
            // 
            // rbgFilter
            // 
            this.rbgFilter.Glyph = ((System.Drawing.Image)(resources.GetObject("rbgFilter.Glyph")));
            this.rbgFilter.ItemLinks.Add(this.bmiApplyFilter, true);
            this.rbgFilter.ItemLinks.Add(bmiPeriod);
            this.rbgFilter.ItemLinks.Add(this.bmiDateFrom);
            this.rbgFilter.ItemLinks.Add(this.bmiDateTo);
            this.rbgFilter.ItemLinks.Add(this.bmiFilterOptions);
            this.rbgFilter.Name = "rbgFilter";
            this.rbgFilter.ShowCaptionButton = false;
            // 
            // rbgData
            // 
            this.rbgData.AllowMinimize = false;
            this.rbgData.ItemLinks.Add(this.bmiAllProjects, true);
            this.rbgData.ItemLinks.Add(this.bmiInterval, true);
            this.rbgData.ItemLinks.Add(this.bmiFunction);
            this.rbgData.ItemLinks.Add(this.bmiQuantity);
            this.rbgData.ItemLinks.Add(this.bmiInstantMode);
            this.rbgData.Name = "rbgData";
            this.rbgData.ShowCaptionButton = false;
            // 
            // rbgView
            // 
            this.rbgView.Glyph = ((System.Drawing.Image)(resources.GetObject("rbgView.Glyph")));
            this.rbgView.ItemLinks.Add(this.bmiEmptyIntervals, true);
            this.rbgView.ItemLinks.Add(this.bmiAdjustRanges);
            this.rbgView.ItemLinks.Add(this.bmiTrendLine);
            this.rbgView.ItemLinks.Add(this.bmiGridLines, true);
            this.rbgView.ItemLinks.Add(this.bmiAxisValues);
            this.rbgView.ItemLinks.Add(this.bmiBarLabels);
            this.rbgView.ItemLinks.Add(this.bmiRefresh, true);
            this.rbgView.Name = "rbgView";
            this.rbgView.ShowCaptionButton = false;
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.bsiImage, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.bsiTotal);
            this.ribbonStatusBar1.ItemLinks.Add(this.bsiAverage);
            this.ribbonStatusBar1.ItemLinks.Add(this.bsiMinimum);
            this.ribbonStatusBar1.ItemLinks.Add(this.bsiMaximum);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 495);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.rbcOverview;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1007, 31);
            // 
            // lblFeeling
            // 
            this.lblFeeling.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblFeeling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFeeling.Location = new System.Drawing.Point(3, 81);
            this.lblFeeling.Name = "lblFeeling";
            this.lblFeeling.Size = new System.Drawing.Size(83, 20);
            this.lblFeeling.TabIndex = 14;
            // 
            // txtRegions
            // 
            this.txtRegions.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtRegions.Location = new System.Drawing.Point(92, 3);
            this.txtRegions.MenuManager = this.rbcOverview;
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
            this.txtCategories.MenuManager = this.rbcOverview;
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
            this.txtEvents.MenuManager = this.rbcOverview;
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
            this.txtConditions.MenuManager = this.rbcOverview;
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
            // 
            // lblCategories
            // 
            this.lblCategories.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCategories.Location = new System.Drawing.Point(3, 29);
            this.lblCategories.Name = "lblCategories";
            this.lblCategories.Size = new System.Drawing.Size(83, 20);
            this.lblCategories.TabIndex = 10;
            // 
            // lblEvents
            // 
            this.lblEvents.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEvents.Location = new System.Drawing.Point(3, 55);
            this.lblEvents.Name = "lblEvents";
            this.lblEvents.Size = new System.Drawing.Size(83, 20);
            this.lblEvents.TabIndex = 11;
            // 
            // lblConditions
            // 
            this.lblConditions.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConditions.Location = new System.Drawing.Point(3, 107);
            this.lblConditions.Name = "lblConditions";
            this.lblConditions.Size = new System.Drawing.Size(83, 20);
            this.lblConditions.TabIndex = 12;
            // 
            // OverviewChartView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1007, 526);
            this.Controls.Add(this.pnlFilter);
            this.Controls.Add(this.chartMain);
            this.Controls.Add(this.rbcOverview);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(104, 84);
            this.Name = "OverviewChartView";
            this.Ribbon = this.rbcOverview;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "";
            this.Load += new System.EventHandler(this.OverviewForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ilSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ilLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(regressionLine1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilter)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.pnlFilterLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFeeling.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbcOverview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateFrom.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateTo.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repFunction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategories.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEvents.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConditions.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonPage rbpOverview;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgFilter;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgView;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtCategories;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtEvents;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtConditions;
        private DevExpress.XtraEditors.LabelControl lblRegions;
        private DevExpress.XtraEditors.LabelControl lblCategories;
        private DevExpress.XtraEditors.LabelControl lblEvents;
        private DevExpress.XtraEditors.LabelControl lblConditions;
        private DevExpress.XtraEditors.SimpleButton btnClearFilter;
        private DevExpress.XtraBars.BarCheckItem bmiAllProjects;
        private DevExpress.XtraBars.BarStaticItem bsiTotal;
        private DevExpress.XtraBars.BarStaticItem bsiAverage;
        private DevExpress.XtraBars.BarStaticItem bsiMinimum;
        private DevExpress.XtraBars.BarStaticItem bsiMaximum;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarStaticItem bsiImage;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtFeeling;
        private DevExpress.XtraEditors.LabelControl lblFeeling;

        private DevExpress.Utils.ImageCollection ilSmall;
        private DevExpress.Utils.ImageCollection ilLarge;
        private DevExpress.XtraCharts.ChartControl chartMain;
        private DevExpress.XtraBars.PopupControlContainer pnlFilter;
        private System.Windows.Forms.TableLayoutPanel pnlFilterLayout;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtRegions;

        private DocumentRibbon rbcOverview;
        private DevExpress.XtraBars.BarEditItem bmiDateFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repDateFrom;
        private DevExpress.XtraBars.BarEditItem bmiDateTo;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repDateTo;
        private DevExpress.XtraBars.BarCheckItem bmiApplyFilter;
        private DevExpress.XtraBars.BarEditItem bmiInterval;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repInterval;
        private DevExpress.XtraBars.BarEditItem bmiFunction;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repFunction;
        private DevExpress.XtraBars.BarEditItem bmiQuantity;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repValue;
        private DevExpress.XtraBars.BarButtonItem bmiRefresh;
        private DevExpress.XtraBars.BarCheckItem bmiBarLabels;
        private DevExpress.XtraBars.BarCheckItem bmiAxisValues;
        private DevExpress.XtraBars.BarCheckItem bmiGridLines;
        private DevExpress.XtraBars.BarCheckItem bmiEmptyIntervals;
        private DevExpress.XtraBars.BarCheckItem bmiInstantMode;
        private DevExpress.XtraBars.BarButtonItem bmiAdjustRanges;
        private DevExpress.XtraBars.BarButtonItem bmiTrendLine;
        private DevExpress.XtraBars.BarButtonItem bmiFilterOptions;
        private DevExpress.XtraBars.BarEditItem bmiPeriod;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repPeriod;

    }
}
