using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Charts.Native;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace TomShane.Velratec
{
    partial class HealthView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Visuals

        private DocumentRibbon rbcMain;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar stbMain;
        private DevExpress.XtraBars.Ribbon.RibbonPage rbpHealth;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgRecord;
        private DevExpress.XtraGrid.GridControl grdData;
        private DevExpress.XtraGrid.Views.Grid.GridView grvData;
        private DevExpress.XtraCharts.ChartControl chart;
        private DevExpress.XtraEditors.SplitContainerControl sptControl;
        private BarButtonItem bmiNew;
        private DevExpress.Utils.ImageCollection imcSmall;
        private DevExpress.Utils.ImageCollection imcLarge;
        private BarButtonItem bmiRefresh;
        private BarButtonItem bmiEdit;
        private BarButtonItem bmiDelete;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgView;
        private BarButtonItem bmiGridLines;
        private BarButtonItem bmiChartLabels;
        private BarButtonItem bmiChartPoints;
        private BarSubItem bmiFilter;
        private BarButtonItem bmiAdjustRanges;
        private BarButtonItem bmiFilterWeek;
        private BarButtonItem bmiFilterMonth;
        private BarButtonItem bmiFilterYear;
        private BarButtonItem bmiImport;
        private BarButtonItem bmiTrendLine;
        private BarSubItem bmiChart;
        private BarButtonItem bmiChartWeight;
        private BarButtonItem bmiChartHeartRate;
        private BarButtonItem bmiChartMetabolism;
        private BarButtonItem bmiChartMuscleMass;
        private BarButtonItem bmiChartBoneMass;
        private BarButtonItem bmiChartBodyWater;
        private BarButtonItem bmiChartSkinFold;
        private BarButtonItem bmiChartBodyFat;
        private BarButtonItem bmiChartVisceralFat;
        private BarButtonItem bmiChartPhysiqueRating;
        private BarButtonItem bmiChartMetabolicAge;
        private BarButtonItem bmiChartBloodPressure;
        private BarButtonItem bmiFilterAll;
        private GridColumn colDate;
        private GridColumn colTime;
        private GridColumn colWeight;
        private GridColumn colRestingHeartRate;
        private GridColumn colMaximumHeartRate;
        private GridColumn colSystolicPressure;
        private GridColumn colDiastolicPressure;
        private GridColumn colBasalMetabolicRate;
        private GridColumn colActiveMetabolicRate;
        private GridColumn colMuscleMass;
        private GridColumn colBoneMass;
        private GridColumn colBodyWater;
        private GridColumn colBodyFatMass;
        private GridColumn colBodyFatRatio;
        private GridColumn colVisceralFatMass;
        private GridColumn colVisceralFatRatio;
        private GridColumn colSkinFold;
        private GridColumn colBodyMassIndex;
        private GridColumn colVisceralRating;
        private GridColumn colPhysiqueRating;
        private GridColumn colMetabolicAge;
        private BarButtonItem bmiChartBodyMassIndex;
        private DevExpress.XtraBars.PopupMenu mnuImport;
        private BarButtonItem bmiImportFile;
        private BarButtonItem bmiChartSleep;
        private GridColumn colSleep;
        private GridColumn colWeekday;
        private GridColumn colActualAge;
        private DevExpress.XtraBars.PopupMenu mnuContext;
        private BarButtonItem bmiFilterThreeMonths;
        private BarButtonItem bmiFilterSixMonths;
        private BarSubItem bmiViews;

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HealthView));
            DevExpress.XtraCharts.XYDiagram xYDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.RegressionLine regressionLine1 = new DevExpress.XtraCharts.RegressionLine();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.RegressionLine regressionLine2 = new DevExpress.XtraCharts.RegressionLine();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel3 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView3 = new DevExpress.XtraCharts.LineSeriesView();
            this.rbcMain = new TomShane.Velratec.DocumentRibbon();
            this.imcSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.bmiNew = new DevExpress.XtraBars.BarButtonItem();
            this.bmiRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bmiEdit = new DevExpress.XtraBars.BarButtonItem();
            this.bmiDelete = new DevExpress.XtraBars.BarButtonItem();
            this.bmiGridLines = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartLabels = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartPoints = new DevExpress.XtraBars.BarButtonItem();
            this.bmiFilter = new DevExpress.XtraBars.BarSubItem();
            this.bmiFilterWeek = new DevExpress.XtraBars.BarButtonItem();
            this.bmiFilterMonth = new DevExpress.XtraBars.BarButtonItem();
            this.bmiFilterThreeMonths = new DevExpress.XtraBars.BarButtonItem();
            this.bmiFilterSixMonths = new DevExpress.XtraBars.BarButtonItem();
            this.bmiFilterYear = new DevExpress.XtraBars.BarButtonItem();
            this.bmiFilterAll = new DevExpress.XtraBars.BarButtonItem();
            this.bmiAdjustRanges = new DevExpress.XtraBars.BarButtonItem();
            this.bmiImport = new DevExpress.XtraBars.BarButtonItem();
            this.mnuImport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bmiImportFile = new DevExpress.XtraBars.BarButtonItem();
            this.bmiTrendLine = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChart = new DevExpress.XtraBars.BarSubItem();
            this.bmiChartWeight = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartBodyMassIndex = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartHeartRate = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartBloodPressure = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartMetabolism = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartSleep = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartMuscleMass = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartBoneMass = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartBodyWater = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartSkinFold = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartBodyFat = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartVisceralFat = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartPhysiqueRating = new DevExpress.XtraBars.BarButtonItem();
            this.bmiChartMetabolicAge = new DevExpress.XtraBars.BarButtonItem();
            this.bmiViews = new DevExpress.XtraBars.BarSubItem();
            this.imcLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.rbpHealth = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbgRecord = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.stbMain = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.grdData = new DevExpress.XtraGrid.GridControl();
            this.grvData = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWeight = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBodyMassIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRestingHeartRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaximumHeartRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSystolicPressure = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiastolicPressure = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBasalMetabolicRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colActiveMetabolicRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMuscleMass = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBoneMass = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBodyWater = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBodyFatMass = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBodyFatRatio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVisceralFatMass = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVisceralFatRatio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSkinFold = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVisceralRating = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhysiqueRating = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMetabolicAge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSleep = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWeekday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colActualAge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chart = new DevExpress.XtraCharts.ChartControl();
            this.sptControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.mnuContext = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnuImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xYDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(regressionLine1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(regressionLine2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sptControl)).BeginInit();
            this.sptControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnuContext)).BeginInit();
            this.SuspendLayout();
            // 
            // rbcMain
            // 
            this.rbcMain.ApplicationButtonText = null;
            this.rbcMain.AutoSizeItems = true;
            this.rbcMain.ExpandCollapseItem.Id = 0;
            this.rbcMain.Images = this.imcSmall;
            this.rbcMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.rbcMain.ExpandCollapseItem,
            this.bmiNew,
            this.bmiRefresh,
            this.bmiEdit,
            this.bmiDelete,
            this.bmiGridLines,
            this.bmiChartLabels,
            this.bmiChartPoints,
            this.bmiFilter,
            this.bmiAdjustRanges,
            this.bmiFilterWeek,
            this.bmiFilterMonth,
            this.bmiFilterYear,
            this.bmiImport,
            this.bmiTrendLine,
            this.bmiChart,
            this.bmiChartWeight,
            this.bmiChartHeartRate,
            this.bmiChartMetabolism,
            this.bmiChartMuscleMass,
            this.bmiChartBoneMass,
            this.bmiChartBodyWater,
            this.bmiChartSkinFold,
            this.bmiChartBodyFat,
            this.bmiChartVisceralFat,
            this.bmiChartPhysiqueRating,
            this.bmiChartMetabolicAge,
            this.bmiChartBloodPressure,
            this.bmiFilterAll,
            this.bmiChartBodyMassIndex,
            this.bmiImportFile,
            this.bmiChartSleep,
            this.bmiFilterThreeMonths,
            this.bmiFilterSixMonths,
            this.bmiViews});
            this.rbcMain.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
            this.rbcMain.LargeImages = this.imcLarge;
            this.rbcMain.Location = new System.Drawing.Point(0, 0);
            this.rbcMain.MaxItemId = 52;
            this.rbcMain.Name = "rbcMain";
            this.rbcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rbpHealth});
            this.rbcMain.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.rbcMain.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.rbcMain.ShowToolbarCustomizeItem = false;
            this.rbcMain.Size = new System.Drawing.Size(826, 144);
            this.rbcMain.StatusBar = this.stbMain;
            this.rbcMain.Toolbar.ShowCustomizeItem = false;
            this.rbcMain.TransparentEditors = true;
            // 
            // imcSmall
            // 
            this.imcSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcSmall.ImageStream")));
            this.imcSmall.Images.SetKeyName(0, "New.png");
            this.imcSmall.Images.SetKeyName(1, "Edit.png");
            this.imcSmall.Images.SetKeyName(2, "Delete.png");
            this.imcSmall.Images.SetKeyName(3, "Refresh.png");
            this.imcSmall.Images.SetKeyName(4, "Period.png");
            this.imcSmall.Images.SetKeyName(5, "Recent.png");
            this.imcSmall.Images.SetKeyName(6, "GridLines.png");
            this.imcSmall.Images.SetKeyName(7, "Labels.png");
            this.imcSmall.Images.SetKeyName(8, "Markers.png");
            this.imcSmall.Images.SetKeyName(9, "Import.png");
            this.imcSmall.Images.SetKeyName(10, "TrendLine.png");
            this.imcSmall.Images.SetKeyName(11, "Chart.png");
            this.imcSmall.Images.SetKeyName(12, "AdjustRanges.png");
            // 
            // bmiNew
            // 
            this.bmiNew.Id = 6;
            this.bmiNew.ImageIndex = 0;
            this.bmiNew.LargeImageIndex = 0;
            this.bmiNew.Name = "bmiNew";
            this.bmiNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiNew_ItemClick);
            // 
            // bmiRefresh
            // 
            this.bmiRefresh.Id = 7;
            this.bmiRefresh.ImageIndex = 3;
            this.bmiRefresh.LargeImageIndex = 3;
            this.bmiRefresh.Name = "bmiRefresh";
            this.bmiRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiRefresh_ItemClick);
            // 
            // bmiEdit
            // 
            this.bmiEdit.Id = 8;
            this.bmiEdit.ImageIndex = 1;
            this.bmiEdit.LargeImageIndex = 1;
            this.bmiEdit.Name = "bmiEdit";
            this.bmiEdit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bmiEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiEdit_ItemClick);
            // 
            // bmiDelete
            // 
            this.bmiDelete.Id = 9;
            this.bmiDelete.ImageIndex = 2;
            this.bmiDelete.LargeImageIndex = 2;
            this.bmiDelete.Name = "bmiDelete";
            this.bmiDelete.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.bmiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiDelete_ItemClick);
            // 
            // bmiGridLines
            // 
            this.bmiGridLines.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiGridLines.Down = true;
            this.bmiGridLines.Id = 10;
            this.bmiGridLines.ImageIndex = 6;
            this.bmiGridLines.Name = "bmiGridLines";
            this.bmiGridLines.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiGridLines_ItemClick);
            // 
            // bmiChartLabels
            // 
            this.bmiChartLabels.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartLabels.Id = 11;
            this.bmiChartLabels.ImageIndex = 7;
            this.bmiChartLabels.Name = "bmiChartLabels";
            this.bmiChartLabels.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChartLabels_ItemClick);
            // 
            // bmiChartPoints
            // 
            this.bmiChartPoints.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartPoints.Down = true;
            this.bmiChartPoints.Id = 12;
            this.bmiChartPoints.ImageIndex = 8;
            this.bmiChartPoints.Name = "bmiChartPoints";
            this.bmiChartPoints.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChartPoints_ItemClick);
            // 
            // bmiFilter
            // 
            this.bmiFilter.Id = 17;
            this.bmiFilter.ImageIndex = 4;
            this.bmiFilter.LargeImageIndex = 4;
            this.bmiFilter.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiFilterWeek, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiFilterMonth, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiFilterThreeMonths),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiFilterSixMonths),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiFilterYear, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiFilterAll, true)});
            this.bmiFilter.Name = "bmiFilter";
            this.bmiFilter.ShowMenuCaption = true;
            // 
            // bmiFilterWeek
            // 
            this.bmiFilterWeek.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiFilterWeek.Id = 19;
            this.bmiFilterWeek.Name = "bmiFilterWeek";
            this.bmiFilterWeek.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiFilter_ItemClick);
            // 
            // bmiFilterMonth
            // 
            this.bmiFilterMonth.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiFilterMonth.Down = true;
            this.bmiFilterMonth.Id = 24;
            this.bmiFilterMonth.Name = "bmiFilterMonth";
            this.bmiFilterMonth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiFilter_ItemClick);
            // 
            // bmiFilterThreeMonths
            // 
            this.bmiFilterThreeMonths.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiFilterThreeMonths.Id = 48;
            this.bmiFilterThreeMonths.Name = "bmiFilterThreeMonths";
            this.bmiFilterThreeMonths.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiFilter_ItemClick);
            // 
            // bmiFilterSixMonths
            // 
            this.bmiFilterSixMonths.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiFilterSixMonths.Id = 49;
            this.bmiFilterSixMonths.Name = "bmiFilterSixMonths";
            this.bmiFilterSixMonths.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiFilter_ItemClick);
            // 
            // bmiFilterYear
            // 
            this.bmiFilterYear.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiFilterYear.Id = 25;
            this.bmiFilterYear.Name = "bmiFilterYear";
            this.bmiFilterYear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiFilter_ItemClick);
            // 
            // bmiFilterAll
            // 
            this.bmiFilterAll.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiFilterAll.Id = 44;
            this.bmiFilterAll.Name = "bmiFilterAll";
            this.bmiFilterAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiFilter_ItemClick);
            // 
            // bmiAdjustRanges
            // 
            this.bmiAdjustRanges.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiAdjustRanges.Down = true;
            this.bmiAdjustRanges.Id = 18;
            this.bmiAdjustRanges.ImageIndex = 12;
            this.bmiAdjustRanges.LargeImageIndex = 9;
            this.bmiAdjustRanges.Name = "bmiAdjustRanges";
            this.bmiAdjustRanges.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiAdjustRanges_ItemClick);
            // 
            // bmiImport
            // 
            this.bmiImport.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bmiImport.DropDownControl = this.mnuImport;
            this.bmiImport.Id = 26;
            this.bmiImport.ImageIndex = 9;
            this.bmiImport.LargeImageIndex = 6;
            this.bmiImport.LargeWidth = 48;
            this.bmiImport.Name = "bmiImport";
            this.bmiImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiImport_ItemClick);
            // 
            // mnuImport
            // 
            this.mnuImport.ItemLinks.Add(this.bmiImportFile);
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.Ribbon = this.rbcMain;
            this.mnuImport.ShowCaption = true;
            // 
            // bmiImportFile
            // 
            this.bmiImportFile.Id = 46;
            this.bmiImportFile.Name = "bmiImportFile";
            this.bmiImportFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiImport_ItemClick);
            // 
            // bmiTrendLine
            // 
            this.bmiTrendLine.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiTrendLine.Id = 27;
            this.bmiTrendLine.ImageIndex = 10;
            this.bmiTrendLine.LargeImageIndex = 7;
            this.bmiTrendLine.Name = "bmiTrendLine";
            this.bmiTrendLine.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiTrendLine_ItemClick);
            // 
            // bmiChart
            // 
            this.bmiChart.Id = 28;
            this.bmiChart.ImageIndex = 11;
            this.bmiChart.LargeImageIndex = 8;
            this.bmiChart.LargeWidth = 48;
            this.bmiChart.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartWeight),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartBodyMassIndex),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartHeartRate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartBloodPressure),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartMetabolism),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartSleep),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartMuscleMass, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartBoneMass),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartBodyWater),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartSkinFold, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartBodyFat),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartVisceralFat),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartPhysiqueRating, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiChartMetabolicAge)});
            this.bmiChart.Name = "bmiChart";
            this.bmiChart.ShowMenuCaption = true;
            // 
            // bmiChartWeight
            // 
            this.bmiChartWeight.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartWeight.Down = true;
            this.bmiChartWeight.Id = 29;
            this.bmiChartWeight.Name = "bmiChartWeight";
            this.bmiChartWeight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiChartBodyMassIndex
            // 
            this.bmiChartBodyMassIndex.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartBodyMassIndex.Id = 45;
            this.bmiChartBodyMassIndex.Name = "bmiChartBodyMassIndex";
            this.bmiChartBodyMassIndex.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiChartHeartRate
            // 
            this.bmiChartHeartRate.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartHeartRate.Id = 30;
            this.bmiChartHeartRate.Name = "bmiChartHeartRate";
            this.bmiChartHeartRate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiChartBloodPressure
            // 
            this.bmiChartBloodPressure.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartBloodPressure.Id = 41;
            this.bmiChartBloodPressure.Name = "bmiChartBloodPressure";
            this.bmiChartBloodPressure.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiChartMetabolism
            // 
            this.bmiChartMetabolism.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartMetabolism.Id = 31;
            this.bmiChartMetabolism.Name = "bmiChartMetabolism";
            this.bmiChartMetabolism.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiChartSleep
            // 
            this.bmiChartSleep.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartSleep.Id = 47;
            this.bmiChartSleep.Name = "bmiChartSleep";
            this.bmiChartSleep.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiChartMuscleMass
            // 
            this.bmiChartMuscleMass.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartMuscleMass.Id = 33;
            this.bmiChartMuscleMass.Name = "bmiChartMuscleMass";
            this.bmiChartMuscleMass.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiChartBoneMass
            // 
            this.bmiChartBoneMass.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartBoneMass.Id = 34;
            this.bmiChartBoneMass.Name = "bmiChartBoneMass";
            this.bmiChartBoneMass.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiChartBodyWater
            // 
            this.bmiChartBodyWater.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartBodyWater.Id = 35;
            this.bmiChartBodyWater.Name = "bmiChartBodyWater";
            this.bmiChartBodyWater.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiChartSkinFold
            // 
            this.bmiChartSkinFold.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartSkinFold.Id = 36;
            this.bmiChartSkinFold.Name = "bmiChartSkinFold";
            this.bmiChartSkinFold.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiChartBodyFat
            // 
            this.bmiChartBodyFat.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartBodyFat.Id = 37;
            this.bmiChartBodyFat.Name = "bmiChartBodyFat";
            this.bmiChartBodyFat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiChartVisceralFat
            // 
            this.bmiChartVisceralFat.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartVisceralFat.Id = 38;
            this.bmiChartVisceralFat.Name = "bmiChartVisceralFat";
            this.bmiChartVisceralFat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiChartPhysiqueRating
            // 
            this.bmiChartPhysiqueRating.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartPhysiqueRating.Id = 39;
            this.bmiChartPhysiqueRating.Name = "bmiChartPhysiqueRating";
            this.bmiChartPhysiqueRating.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiChartMetabolicAge
            // 
            this.bmiChartMetabolicAge.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiChartMetabolicAge.Id = 40;
            this.bmiChartMetabolicAge.Name = "bmiChartMetabolicAge";
            this.bmiChartMetabolicAge.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_ItemClick);
            // 
            // bmiViews
            // 
            this.bmiViews.Id = 51;
            this.bmiViews.Name = "bmiViews";
            // 
            // imcLarge
            // 
            this.imcLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.imcLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcLarge.ImageStream")));
            this.imcLarge.Images.SetKeyName(0, "New_.png");
            this.imcLarge.Images.SetKeyName(1, "Edit_.png");
            this.imcLarge.Images.SetKeyName(2, "Delete_.png");
            this.imcLarge.Images.SetKeyName(3, "Refresh_.png");
            this.imcLarge.Images.SetKeyName(4, "Period_.png");
            this.imcLarge.Images.SetKeyName(5, "Recent_.png");
            this.imcLarge.Images.SetKeyName(6, "Import_.png");
            this.imcLarge.Images.SetKeyName(7, "TrendLine_.png");
            this.imcLarge.Images.SetKeyName(8, "Chart_.png");
            this.imcLarge.Images.SetKeyName(9, "AdjustRanges_.png");
            // 
            // rbpHealth
            // 
            this.rbpHealth.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbgRecord,
            this.rbgView});
            this.rbpHealth.Name = "rbpHealth";
            // 
            // rbgRecord
            // 
            this.rbgRecord.ItemLinks.Add(this.bmiNew);
            this.rbgRecord.ItemLinks.Add(this.bmiEdit);
            this.rbgRecord.ItemLinks.Add(this.bmiDelete);
            this.rbgRecord.ItemLinks.Add(this.bmiImport, true);
            this.rbgRecord.Name = "rbgRecord";
            this.rbgRecord.ShowCaptionButton = false;
            // 
            // rbgView
            // 
            this.rbgView.ItemLinks.Add(this.bmiChart, true);
            this.rbgView.ItemLinks.Add(this.bmiFilter);
            this.rbgView.ItemLinks.Add(this.bmiAdjustRanges, true);
            this.rbgView.ItemLinks.Add(this.bmiTrendLine);
            this.rbgView.ItemLinks.Add(this.bmiGridLines, true);
            this.rbgView.ItemLinks.Add(this.bmiChartPoints);
            this.rbgView.ItemLinks.Add(this.bmiChartLabels);
            this.rbgView.ItemLinks.Add(this.bmiViews, true);
            this.rbgView.ItemLinks.Add(this.bmiRefresh, true);
            this.rbgView.Name = "rbgView";
            this.rbgView.ShowCaptionButton = false;
            // 
            // stbMain
            // 
            this.stbMain.Location = new System.Drawing.Point(0, 460);
            this.stbMain.Name = "stbMain";
            this.stbMain.Ribbon = this.rbcMain;
            this.stbMain.Size = new System.Drawing.Size(826, 31);
            // 
            // grdData
            // 
            this.grdData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdData.Location = new System.Drawing.Point(0, 0);
            this.grdData.MainView = this.grvData;
            this.grdData.MenuManager = this.rbcMain;
            this.grdData.Name = "grdData";
            this.grdData.Size = new System.Drawing.Size(826, 145);
            this.grdData.TabIndex = 5;
            this.grdData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvData});
            // 
            // grvData
            // 
            this.grvData.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grvData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDate,
            this.colTime,
            this.colWeight,
            this.colBodyMassIndex,
            this.colRestingHeartRate,
            this.colMaximumHeartRate,
            this.colSystolicPressure,
            this.colDiastolicPressure,
            this.colBasalMetabolicRate,
            this.colActiveMetabolicRate,
            this.colMuscleMass,
            this.colBoneMass,
            this.colBodyWater,
            this.colBodyFatMass,
            this.colBodyFatRatio,
            this.colVisceralFatMass,
            this.colVisceralFatRatio,
            this.colSkinFold,
            this.colVisceralRating,
            this.colPhysiqueRating,
            this.colMetabolicAge,
            this.colSleep,
            this.colWeekday,
            this.colActualAge});
            this.grvData.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.grvData.GridControl = this.grdData;
            this.grvData.Name = "grvData";
            this.grvData.OptionsBehavior.AutoExpandAllGroups = true;
            this.grvData.OptionsBehavior.Editable = false;
            this.grvData.OptionsBehavior.ReadOnly = true;
            this.grvData.OptionsCustomization.AllowFilter = false;
            this.grvData.OptionsLayout.LayoutVersion = "1";
            this.grvData.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvData.OptionsSelection.MultiSelect = true;
            this.grvData.OptionsView.EnableAppearanceEvenRow = true;
            this.grvData.OptionsView.ShowGroupedColumns = true;
            this.grvData.OptionsView.ShowGroupPanel = false;
            this.grvData.OptionsView.ShowIndicator = false;
            this.grvData.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvData.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.grvData.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grvData_PopupMenuShowing);
            this.grvData.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.grvData_SelectionChanged);
            this.grvData.DoubleClick += new System.EventHandler(this.grvData_DoubleClick);
            // 
            // colDate
            // 
            this.colDate.FieldName = "Date";
            this.colDate.Name = "colDate";
            this.colDate.Visible = true;
            this.colDate.VisibleIndex = 0;
            // 
            // colTime
            // 
            this.colTime.DisplayFormat.FormatString = "t";
            this.colTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colTime.FieldName = "Time";
            this.colTime.Name = "colTime";
            this.colTime.Visible = true;
            this.colTime.VisibleIndex = 2;
            // 
            // colWeight
            // 
            this.colWeight.FieldName = "Weight";
            this.colWeight.Name = "colWeight";
            this.colWeight.Visible = true;
            this.colWeight.VisibleIndex = 3;
            // 
            // colBodyMassIndex
            // 
            this.colBodyMassIndex.FieldName = "BodyMassIndex";
            this.colBodyMassIndex.Name = "colBodyMassIndex";
            this.colBodyMassIndex.Visible = true;
            this.colBodyMassIndex.VisibleIndex = 4;
            // 
            // colRestingHeartRate
            // 
            this.colRestingHeartRate.FieldName = "RestingHeartRate";
            this.colRestingHeartRate.Name = "colRestingHeartRate";
            // 
            // colMaximumHeartRate
            // 
            this.colMaximumHeartRate.FieldName = "MaximumHeartRate";
            this.colMaximumHeartRate.Name = "colMaximumHeartRate";
            // 
            // colSystolicPressure
            // 
            this.colSystolicPressure.FieldName = "SystolicPressure";
            this.colSystolicPressure.Name = "colSystolicPressure";
            // 
            // colDiastolicPressure
            // 
            this.colDiastolicPressure.FieldName = "DiastolicPressure";
            this.colDiastolicPressure.Name = "colDiastolicPressure";
            // 
            // colBasalMetabolicRate
            // 
            this.colBasalMetabolicRate.FieldName = "BasalMetabolicRate";
            this.colBasalMetabolicRate.Name = "colBasalMetabolicRate";
            // 
            // colActiveMetabolicRate
            // 
            this.colActiveMetabolicRate.FieldName = "ActiveMetabolicRate";
            this.colActiveMetabolicRate.Name = "colActiveMetabolicRate";
            this.colActiveMetabolicRate.Visible = true;
            this.colActiveMetabolicRate.VisibleIndex = 5;
            // 
            // colMuscleMass
            // 
            this.colMuscleMass.FieldName = "MuscleMass";
            this.colMuscleMass.Name = "colMuscleMass";
            this.colMuscleMass.Visible = true;
            this.colMuscleMass.VisibleIndex = 7;
            // 
            // colBoneMass
            // 
            this.colBoneMass.FieldName = "BoneMass";
            this.colBoneMass.Name = "colBoneMass";
            this.colBoneMass.Visible = true;
            this.colBoneMass.VisibleIndex = 8;
            // 
            // colBodyWater
            // 
            this.colBodyWater.FieldName = "BodyWater";
            this.colBodyWater.Name = "colBodyWater";
            this.colBodyWater.Visible = true;
            this.colBodyWater.VisibleIndex = 9;
            // 
            // colBodyFatMass
            // 
            this.colBodyFatMass.FieldName = "BodyFatMass";
            this.colBodyFatMass.Name = "colBodyFatMass";
            // 
            // colBodyFatRatio
            // 
            this.colBodyFatRatio.FieldName = "BodyFatRatio";
            this.colBodyFatRatio.Name = "colBodyFatRatio";
            this.colBodyFatRatio.Visible = true;
            this.colBodyFatRatio.VisibleIndex = 10;
            // 
            // colVisceralFatMass
            // 
            this.colVisceralFatMass.FieldName = "VisceralFatMass";
            this.colVisceralFatMass.Name = "colVisceralFatMass";
            // 
            // colVisceralFatRatio
            // 
            this.colVisceralFatRatio.FieldName = "VisceralFatRatio";
            this.colVisceralFatRatio.Name = "colVisceralFatRatio";
            // 
            // colSkinFold
            // 
            this.colSkinFold.FieldName = "SkinFold";
            this.colSkinFold.Name = "colSkinFold";
            // 
            // colVisceralRating
            // 
            this.colVisceralRating.FieldName = "VisceralRating";
            this.colVisceralRating.Name = "colVisceralRating";
            this.colVisceralRating.Visible = true;
            this.colVisceralRating.VisibleIndex = 11;
            // 
            // colPhysiqueRating
            // 
            this.colPhysiqueRating.FieldName = "PhysiqueRating";
            this.colPhysiqueRating.Name = "colPhysiqueRating";
            this.colPhysiqueRating.Visible = true;
            this.colPhysiqueRating.VisibleIndex = 12;
            // 
            // colMetabolicAge
            // 
            this.colMetabolicAge.FieldName = "MetabolicAge";
            this.colMetabolicAge.Name = "colMetabolicAge";
            this.colMetabolicAge.Visible = true;
            this.colMetabolicAge.VisibleIndex = 13;
            // 
            // colSleep
            // 
            this.colSleep.FieldName = "Sleep";
            this.colSleep.Name = "colSleep";
            this.colSleep.Visible = true;
            this.colSleep.VisibleIndex = 6;
            // 
            // colWeekday
            // 
            this.colWeekday.FieldName = "Weekday";
            this.colWeekday.Name = "colWeekday";
            this.colWeekday.Visible = true;
            this.colWeekday.VisibleIndex = 1;
            // 
            // colActualAge
            // 
            this.colActualAge.FieldName = "ActualAge";
            this.colActualAge.Name = "colActualAge";
            this.colActualAge.Visible = true;
            this.colActualAge.VisibleIndex = 14;
            // 
            // chart
            // 
            this.chart.BorderOptions.Visible = false;
            this.chart.CacheToMemory = true;
            this.chart.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            xYDiagram1.AxisX.GridLines.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dot;
            xYDiagram1.AxisX.GridLines.Visible = true;
            xYDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xYDiagram1.AxisX.Range.SideMarginsEnabled = false;
            xYDiagram1.AxisX.Tickmarks.MinorVisible = false;
            xYDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xYDiagram1.AxisY.GridLines.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dot;
            xYDiagram1.AxisY.Interlaced = true;
            xYDiagram1.AxisY.InterlacedFillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            xYDiagram1.AxisY.Range.AlwaysShowZeroLevel = false;
            xYDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xYDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xYDiagram1.AxisY.Tickmarks.MinorVisible = false;
            xYDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xYDiagram1.DefaultPane.BorderVisible = false;
            xYDiagram1.DefaultPane.EnableAxisXScrolling = DevExpress.Utils.DefaultBoolean.False;
            xYDiagram1.DefaultPane.EnableAxisXZooming = DevExpress.Utils.DefaultBoolean.False;
            xYDiagram1.DefaultPane.EnableAxisYScrolling = DevExpress.Utils.DefaultBoolean.False;
            xYDiagram1.DefaultPane.EnableAxisYZooming = DevExpress.Utils.DefaultBoolean.False;
            this.chart.Diagram = xYDiagram1;
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart.Legend.Visible = false;
            this.chart.Location = new System.Drawing.Point(0, 0);
            this.chart.Name = "chart";
            this.chart.RefreshDataOnRepaint = false;
            series1.ArgumentDataMember = "Argument";
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            pointSeriesLabel1.Angle = 90;
            pointSeriesLabel1.LineLength = 16;
            pointSeriesLabel1.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dot;
            pointSeriesLabel1.LineVisible = true;
            pointSeriesLabel1.ResolveOverlappingMode = DevExpress.XtraCharts.ResolveOverlappingMode.JustifyAroundPoint;
            series1.Label = pointSeriesLabel1;
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series1.Name = "Series1";
            series1.ShowInLegend = false;
            series1.ValueDataMembersSerializable = "Value";
            regressionLine1.Color = System.Drawing.Color.Red;
            regressionLine1.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dash;
            regressionLine1.Name = "TrendLine1";
            regressionLine1.Visible = false;
            lineSeriesView1.Indicators.AddRange(new DevExpress.XtraCharts.Indicator[] {
            regressionLine1});
            lineSeriesView1.LineMarkerOptions.BorderVisible = false;
            lineSeriesView1.LineMarkerOptions.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            lineSeriesView1.LineMarkerOptions.Size = 8;
            series1.View = lineSeriesView1;
            series2.ArgumentDataMember = "Argument";
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            pointSeriesLabel2.Angle = 90;
            pointSeriesLabel2.LineLength = 16;
            pointSeriesLabel2.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dot;
            pointSeriesLabel2.LineVisible = true;
            pointSeriesLabel2.ResolveOverlappingMode = DevExpress.XtraCharts.ResolveOverlappingMode.JustifyAroundPoint;
            series2.Label = pointSeriesLabel2;
            series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series2.Name = "Series2";
            series2.ShowInLegend = false;
            series2.ValueDataMembersSerializable = "Value";
            regressionLine2.Color = System.Drawing.Color.Red;
            regressionLine2.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dash;
            regressionLine2.Name = "TrendLine2";
            regressionLine2.Visible = false;
            lineSeriesView2.Indicators.AddRange(new DevExpress.XtraCharts.Indicator[] {
            regressionLine2});
            lineSeriesView2.LineMarkerOptions.BorderVisible = false;
            lineSeriesView2.LineMarkerOptions.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            lineSeriesView2.LineMarkerOptions.Size = 8;
            series2.View = lineSeriesView2;
            this.chart.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2};
            pointSeriesLabel3.LineVisible = true;
            this.chart.SeriesTemplate.Label = pointSeriesLabel3;
            this.chart.SeriesTemplate.View = lineSeriesView3;
            this.chart.Size = new System.Drawing.Size(826, 166);
            this.chart.TabIndex = 8;
            this.chart.CustomDrawSeriesPoint += new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(this.chart_CustomDrawSeriesPoint);
            this.chart.CustomDrawAxisLabel += new DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler(this.chart_CustomDrawAxisLabel);
            // 
            // sptControl
            // 
            this.sptControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.sptControl.Appearance.Options.UseBackColor = true;
            this.sptControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.sptControl.Horizontal = false;
            this.sptControl.Location = new System.Drawing.Point(0, 144);
            this.sptControl.Name = "sptControl";
            // 
            // sptControl.Panel1
            // 
            this.sptControl.Panel1.Controls.Add(this.chart);
            this.sptControl.Panel1.Text = "Panel1";
            // 
            // sptControl.Panel2
            // 
            this.sptControl.Panel2.Controls.Add(this.grdData);
            this.sptControl.Panel2.Text = "Panel2";
            this.sptControl.Size = new System.Drawing.Size(826, 316);
            this.sptControl.SplitterPosition = 166;
            this.sptControl.TabIndex = 9;
            // 
            // mnuContext
            // 
            this.mnuContext.ItemLinks.Add(this.bmiNew);
            this.mnuContext.ItemLinks.Add(this.bmiEdit);
            this.mnuContext.ItemLinks.Add(this.bmiDelete);
            this.mnuContext.ItemLinks.Add(this.bmiImport, true);
            this.mnuContext.ItemLinks.Add(this.bmiChart, true);
            this.mnuContext.ItemLinks.Add(this.bmiFilter);
            this.mnuContext.Name = "mnuContext";
            this.mnuContext.Ribbon = this.rbcMain;
            this.mnuContext.ShowCaption = true;
            // 
            // HealthView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 491);
            this.Controls.Add(this.sptControl);
            this.Controls.Add(this.stbMain);
            this.Controls.Add(this.rbcMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HealthView";
            this.Ribbon = this.rbcMain;
            this.StatusBar = this.stbMain;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnuImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xYDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(regressionLine1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(regressionLine2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sptControl)).EndInit();
            this.sptControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mnuContext)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
