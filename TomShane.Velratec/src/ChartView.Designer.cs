namespace TomShane.Velratec
{
    partial class ChartView
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.rbcMain = new TomShane.Velratec.DocumentRibbon();
            this.bmiPresets = new DevExpress.XtraBars.BarButtonItem();
            this.bmiDetail = new DevExpress.XtraBars.BarEditItem();
            this.repDetail = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bmiLine = new DevExpress.XtraBars.BarEditItem();
            this.repLine = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bmiOpacity = new DevExpress.XtraBars.BarEditItem();
            this.repOpacity = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bmiZones = new DevExpress.XtraBars.BarEditItem();
            this.repZones = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bmiFocused = new DevExpress.XtraBars.BarEditItem();
            this.repFocused = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bmiSplits = new DevExpress.XtraBars.BarButtonItem();
            this.bmiGrid = new DevExpress.XtraBars.BarButtonItem();
            this.bmiTicks = new DevExpress.XtraBars.BarButtonItem();
            this.bmiPoints = new DevExpress.XtraBars.BarButtonItem();
            this.bmiUnits = new DevExpress.XtraBars.BarButtonItem();
            this.bmiCursor = new DevExpress.XtraBars.BarButtonItem();
            this.bmiGrayFill = new DevExpress.XtraBars.BarButtonItem();
            this.bmiRemoveStops = new DevExpress.XtraBars.BarButtonItem();
            this.bmiAdjustRanges = new DevExpress.XtraBars.BarButtonItem();
            this.bmiZoomSelection = new DevExpress.XtraBars.BarButtonItem();
            this.bmiResetZoom = new DevExpress.XtraBars.BarButtonItem();
            this.rbgStyle = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbgZones = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpChart = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbgChart = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.chtMain = new DevExpress.XtraCharts.ChartControl();
            this.grdActivities = new TomShane.Velratec.ActivityListPage();
            ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chtMain)).BeginInit();
            this.SuspendLayout();
            // 
            // rbcMain
            // 
            this.rbcMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bmiPresets,
            this.bmiDetail,
            this.bmiLine,
            this.bmiOpacity,
            this.bmiZones,
            this.bmiFocused,
            this.bmiSplits,
            this.bmiGrid,
            this.bmiTicks,
            this.bmiPoints,
            this.bmiUnits,
            this.bmiCursor,
            this.bmiGrayFill,
            this.bmiRemoveStops,
            this.bmiAdjustRanges,
            this.bmiZoomSelection,
            this.bmiResetZoom});
            this.rbcMain.Location = new System.Drawing.Point(0, 0);
            this.rbcMain.Name = "rbcMain";
            this.rbcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rbpChart});
            this.rbcMain.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.rbcMain.Size = new System.Drawing.Size(760, 144);
            // 
            // bmiPresets
            // 
            this.bmiPresets.Name = "bmiPresets";
            this.bmiPresets.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiPresets_ItemClick);
            // 
            // bmiDetail
            // 
            this.bmiDetail.Edit = this.repDetail;
            this.bmiDetail.Name = "bmiDetail";
            this.bmiDetail.Width = 80;
            this.bmiDetail.EditValueChanged += new System.EventHandler(this.bmiDetail_EditValueChanged);
            // 
            // repDetail
            // 
            this.repDetail.AutoHeight = false;
            this.repDetail.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repDetail.Name = "repDetail";
            // 
            // bmiLine
            // 
            this.bmiLine.Edit = this.repLine;
            this.bmiLine.Name = "bmiLine";
            this.bmiLine.Width = 80;
            this.bmiLine.EditValueChanged += new System.EventHandler(this.bmiLine_EditValueChanged);
            // 
            // repLine
            // 
            this.repLine.AutoHeight = false;
            this.repLine.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repLine.Name = "repLine";
            // 
            // bmiOpacity
            // 
            this.bmiOpacity.Edit = this.repOpacity;
            this.bmiOpacity.Name = "bmiOpacity";
            this.bmiOpacity.Width = 80;
            this.bmiOpacity.EditValueChanged += new System.EventHandler(this.bmiOpacity_EditValueChanged);
            // 
            // repOpacity
            // 
            this.repOpacity.AutoHeight = false;
            this.repOpacity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repOpacity.Name = "repOpacity";
            // 
            // bmiZones
            // 
            this.bmiZones.Edit = this.repZones;
            this.bmiZones.Name = "bmiZones";
            this.bmiZones.Width = 120;
            this.bmiZones.EditValueChanged += new System.EventHandler(this.bmiZones_EditValueChanged);
            // 
            // repZones
            // 
            this.repZones.AutoHeight = false;
            this.repZones.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repZones.Name = "repZones";
            // 
            // bmiFocused
            // 
            this.bmiFocused.Edit = this.repFocused;
            this.bmiFocused.Name = "bmiFocused";
            this.bmiFocused.Width = 120;
            this.bmiFocused.EditValueChanged += new System.EventHandler(this.bmiFocused_EditValueChanged);
            // 
            // repFocused
            // 
            this.repFocused.AutoHeight = false;
            this.repFocused.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repFocused.Name = "repFocused";
            // 
            // bmiSplits
            // 
            this.bmiSplits.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiSplits.Name = "bmiSplits";
            this.bmiSplits.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiSplits_DownChanged);
            // 
            // bmiGrid
            // 
            this.bmiGrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiGrid.Down = true;
            this.bmiGrid.Name = "bmiGrid";
            this.bmiGrid.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiGrid_DownChanged);
            // 
            // bmiTicks
            // 
            this.bmiTicks.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiTicks.Name = "bmiTicks";
            this.bmiTicks.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiTicks_DownChanged);
            // 
            // bmiPoints
            // 
            this.bmiPoints.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiPoints.Name = "bmiPoints";
            this.bmiPoints.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiPoints_DownChanged);
            // 
            // bmiUnits
            // 
            this.bmiUnits.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiUnits.Name = "bmiUnits";
            this.bmiUnits.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiUnits_DownChanged);
            // 
            // bmiCursor
            // 
            this.bmiCursor.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiCursor.Down = true;
            this.bmiCursor.Name = "bmiCursor";
            this.bmiCursor.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiCursor_DownChanged);
            // 
            // bmiGrayFill
            // 
            this.bmiGrayFill.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiGrayFill.Name = "bmiGrayFill";
            this.bmiGrayFill.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiGrayFill_DownChanged);
            // 
            // bmiRemoveStops
            // 
            this.bmiRemoveStops.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiRemoveStops.Name = "bmiRemoveStops";
            this.bmiRemoveStops.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiRemoveStops_DownChanged);
            // 
            // bmiAdjustRanges
            // 
            this.bmiAdjustRanges.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bmiAdjustRanges.Down = true;
            this.bmiAdjustRanges.Name = "bmiAdjustRanges";
            this.bmiAdjustRanges.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiAdjustRanges_DownChanged);
            // 
            // bmiZoomSelection
            // 
            this.bmiZoomSelection.Name = "bmiZoomSelection";
            this.bmiZoomSelection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiZoomSelection_ItemClick);
            // 
            // bmiResetZoom
            // 
            this.bmiResetZoom.Name = "bmiResetZoom";
            this.bmiResetZoom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiResetZoom_ItemClick);
            // 
            // rbpChart
            // 
            this.rbpChart.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbgChart,
            this.rbgStyle,
            this.rbgView,
            this.rbgZones});
            this.rbpChart.Name = "rbpChart";
            // 
            // rbgChart
            // 
            this.rbgChart.ItemLinks.Add(this.bmiPresets);
            this.rbgChart.Name = "rbgChart";
            this.rbgChart.ShowCaptionButton = false;
            // 
            // rbgStyle
            // 
            this.rbgStyle.ItemLinks.Add(this.bmiDetail);
            this.rbgStyle.ItemLinks.Add(this.bmiLine);
            this.rbgStyle.ItemLinks.Add(this.bmiOpacity);
            this.rbgStyle.Name = "rbgStyle";
            this.rbgStyle.ShowCaptionButton = false;
            // 
            // rbgView
            // 
            this.rbgView.ItemLinks.Add(this.bmiSplits);
            this.rbgView.ItemLinks.Add(this.bmiGrid);
            this.rbgView.ItemLinks.Add(this.bmiTicks);
            this.rbgView.ItemLinks.Add(this.bmiPoints);
            this.rbgView.ItemLinks.Add(this.bmiUnits);
            this.rbgView.ItemLinks.Add(this.bmiCursor);
            this.rbgView.ItemLinks.Add(this.bmiGrayFill);
            this.rbgView.ItemLinks.Add(this.bmiRemoveStops);
            this.rbgView.ItemLinks.Add(this.bmiAdjustRanges);
            this.rbgView.Name = "rbgView";
            this.rbgView.ShowCaptionButton = false;
            // 
            // rbgZones
            // 
            this.rbgZones.ItemLinks.Add(this.bmiZones);
            this.rbgZones.ItemLinks.Add(this.bmiFocused);
            this.rbgZones.ItemLinks.Add(this.bmiZoomSelection);
            this.rbgZones.ItemLinks.Add(this.bmiResetZoom);
            this.rbgZones.Name = "rbgZones";
            this.rbgZones.ShowCaptionButton = false;
            // 
            // chtMain
            // 
            this.chtMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chtMain.Legend.Visible = false;
            this.chtMain.Name = "chtMain";
            this.chtMain.TabIndex = 1;
            // 
            // grdActivities
            // 
            this.grdActivities.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdActivities.Height = 120;
            this.grdActivities.Name = "grdActivities";
            this.grdActivities.TabIndex = 2;
            // 
            // ChartView
            // 
            this.ClientSize = new System.Drawing.Size(760, 520);
            this.Controls.Add(this.chtMain);
            this.Controls.Add(this.grdActivities);
            this.Controls.Add(this.rbcMain);
            this.Name = "ChartView";
            this.Ribbon = this.rbcMain;
            ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chtMain)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private TomShane.Velratec.DocumentRibbon rbcMain;
        private DevExpress.XtraBars.BarButtonItem bmiPresets;
        private DevExpress.XtraBars.Ribbon.RibbonPage rbpChart;
        private DevExpress.XtraBars.BarEditItem bmiDetail;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repDetail;
        private DevExpress.XtraBars.BarEditItem bmiLine;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLine;
        private DevExpress.XtraBars.BarEditItem bmiOpacity;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repOpacity;
        private DevExpress.XtraBars.BarEditItem bmiZones;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repZones;
        private DevExpress.XtraBars.BarEditItem bmiFocused;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repFocused;
        private DevExpress.XtraBars.BarButtonItem bmiSplits;
        private DevExpress.XtraBars.BarButtonItem bmiGrid;
        private DevExpress.XtraBars.BarButtonItem bmiTicks;
        private DevExpress.XtraBars.BarButtonItem bmiPoints;
        private DevExpress.XtraBars.BarButtonItem bmiUnits;
        private DevExpress.XtraBars.BarButtonItem bmiCursor;
        private DevExpress.XtraBars.BarButtonItem bmiGrayFill;
        private DevExpress.XtraBars.BarButtonItem bmiRemoveStops;
        private DevExpress.XtraBars.BarButtonItem bmiAdjustRanges;
        private DevExpress.XtraBars.BarButtonItem bmiZoomSelection;
        private DevExpress.XtraBars.BarButtonItem bmiResetZoom;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgStyle;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgView;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgZones;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgChart;
        private DevExpress.XtraCharts.ChartControl chtMain;
        private TomShane.Velratec.ActivityListPage grdActivities;
    }
}
