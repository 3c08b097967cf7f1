namespace TomShane.Velratec
{
	partial class ComparisonView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComparisonView));
			this.rbcMain = new TomShane.Velratec.DocumentRibbon();
			this.imcSmall = new DevExpress.Utils.ImageCollection(this.components);
			this.bmiRefresh = new DevExpress.XtraBars.BarButtonItem();
			this.imcLarge = new DevExpress.Utils.ImageCollection(this.components);
			this.rbpComparison = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rbgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.stbMain = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
			this.grdActivities = new DevExpress.XtraVerticalGrid.VGridControl();
			this.pnlClient = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.rbcMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imcSmall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imcLarge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdActivities)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlClient)).BeginInit();
			this.pnlClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// rbcMain
			// 
			this.rbcMain.ApplicationButtonText = null;
			this.rbcMain.AutoSizeItems = true;
			// 
			// 
			// 
			this.rbcMain.ExpandCollapseItem.Id = 0;
			this.rbcMain.ExpandCollapseItem.Name = "";
			this.rbcMain.Images = this.imcSmall;
			this.rbcMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.rbcMain.ExpandCollapseItem,
            this.bmiRefresh});
			this.rbcMain.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
			this.rbcMain.LargeImages = this.imcLarge;
			this.rbcMain.Location = new System.Drawing.Point(0, 0);
			this.rbcMain.MaxItemId = 6;
			this.rbcMain.Name = "rbcMain";
			this.rbcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rbpComparison});
			this.rbcMain.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
			this.rbcMain.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
			this.rbcMain.ShowToolbarCustomizeItem = false;
			this.rbcMain.Size = new System.Drawing.Size(831, 144);
			this.rbcMain.StatusBar = this.stbMain;
			this.rbcMain.Toolbar.ShowCustomizeItem = false;
			this.rbcMain.TransparentEditors = true;
			// 
			// imcSmall
			// 
			this.imcSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcSmall.ImageStream")));
			this.imcSmall.Images.SetKeyName(0, "Refresh.png");
			// 
			// bmiRefresh
			// 
			this.bmiRefresh.Id = 5;
			this.bmiRefresh.ImageIndex = 0;
			this.bmiRefresh.LargeImageIndex = 0;
			this.bmiRefresh.Name = "bmiRefresh";
			this.bmiRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiRefresh_ItemClick);
			// 
			// imcLarge
			// 
			this.imcLarge.ImageSize = new System.Drawing.Size(32, 32);
			this.imcLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcLarge.ImageStream")));
			this.imcLarge.Images.SetKeyName(0, "Refresh_.png");
			// 
			// rbpComparison
			// 
			this.rbpComparison.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbgView});
			this.rbpComparison.MergeOrder = 512;
			this.rbpComparison.Name = "rbpComparison";
			// 
			// rbgView
			// 
			this.rbgView.ItemLinks.Add(this.bmiRefresh, true);
			this.rbgView.Name = "rbgView";
			this.rbgView.ShowCaptionButton = false;
			// 
			// stbMain
			// 
			this.stbMain.Location = new System.Drawing.Point(0, 464);
			this.stbMain.Name = "stbMain";
			this.stbMain.Ribbon = this.rbcMain;
			this.stbMain.Size = new System.Drawing.Size(831, 31);
			// 
			// grdActivities
			// 
			this.grdActivities.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.grdActivities.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdActivities.LayoutVersion = "1";
			this.grdActivities.Location = new System.Drawing.Point(1, 1);
			this.grdActivities.Name = "grdActivities";
			this.grdActivities.OptionsBehavior.Editable = false;
			this.grdActivities.OptionsBehavior.ResizeRowHeaders = false;
			this.grdActivities.OptionsView.MaxRowAutoHeight = 20;
			this.grdActivities.OptionsView.MinRowAutoHeight = 20;
			this.grdActivities.RecordWidth = 160;
			this.grdActivities.RowHeaderWidth = 160;
			this.grdActivities.Size = new System.Drawing.Size(829, 318);
			this.grdActivities.TabIndex = 8;
			this.grdActivities.CustomDrawRowHeaderCell += new DevExpress.XtraVerticalGrid.Events.CustomDrawRowHeaderCellEventHandler(this.grdActivities_CustomDrawRowHeaderCell);
			this.grdActivities.CustomDrawRowValueCell += new DevExpress.XtraVerticalGrid.Events.CustomDrawRowValueCellEventHandler(this.grdActivities_CustomDrawRowValueCell);
			// 
			// pnlClient
			// 
			this.pnlClient.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pnlClient.Appearance.Options.UseBackColor = true;
			this.pnlClient.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlClient.Controls.Add(this.grdActivities);
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlClient.Location = new System.Drawing.Point(0, 144);
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Padding = new System.Windows.Forms.Padding(1);
			this.pnlClient.Size = new System.Drawing.Size(831, 320);
			this.pnlClient.TabIndex = 11;
			// 
			// ComparisonView
			// 

			this.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseBackColor = true;

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(831, 495);
			this.Controls.Add(this.pnlClient);
			this.Controls.Add(this.stbMain);
			this.Controls.Add(this.rbcMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ComparisonView";
			this.Ribbon = this.rbcMain;
			this.StatusBar = this.stbMain;
			this.Text = "Comparison";
			((System.ComponentModel.ISupportInitialize)(this.rbcMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imcSmall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imcLarge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdActivities)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlClient)).EndInit();
			this.pnlClient.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

        private DocumentRibbon rbcMain;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar stbMain;
        private DevExpress.XtraBars.Ribbon.RibbonPage rbpComparison;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgView;
        private DevExpress.Utils.ImageCollection imcSmall;
        private DevExpress.Utils.ImageCollection imcLarge;
        private DevExpress.XtraBars.BarButtonItem bmiRefresh;
        private DevExpress.XtraVerticalGrid.VGridControl grdActivities;
        private DevExpress.XtraEditors.PanelControl pnlClient;
	}
}
