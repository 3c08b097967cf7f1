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
            this.bmiPresets});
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
            // rbpChart
            // 
            this.rbpChart.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbgChart});
            this.rbpChart.Name = "rbpChart";
            // 
            // rbgChart
            // 
            this.rbgChart.ItemLinks.Add(this.bmiPresets);
            this.rbgChart.Name = "rbgChart";
            this.rbgChart.ShowCaptionButton = false;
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
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgChart;
        private DevExpress.XtraCharts.ChartControl chtMain;
        private TomShane.Velratec.ActivityListPage grdActivities;
    }
}
