/*
 * Shows a grid of activities in a ribbon document window, with ribbon toggles for the all-projects
 * and auto column width settings, a view selector, refresh and file export. OnSetupEditors asks
 * the module to assign data and then restores the saved grid layout, and OnClosed saves the layout
 * again under the same key. The all-projects toggle is read from and written to context options.
 * Moving the grid's row focus, or a left double-click on a data row, passes the activity to the
 * main module. Export picks a format from the chosen file name's extension, then builds matching
 * options before writing.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	internal class OverviewListView : DocumentView
	{
		public OverviewListModule Module
		{
			get { return base.Module as OverviewListModule; }
		}

		public GridViewEx GridView
		{
			get { return grdList.GridView; }
		}

		public OverviewListView()
			: base ()
		{
			InitializeComponent();
			// The overview page is created inside InitializeComponent, so it can only be added to
			// the ribbon's default category after that call.
			rbcMain.DefaultCategory.Pages.Add(rbpOverview);
			// The grid view belongs to the ActivityListPage control, so its events can only be
			// hooked once InitializeComponent has created grdList.
			grdList.GridView.DoubleClick += grvData_DoubleClick;
			grdList.GridView.FocusedRowChanged += grvData_FocusedRowChanged;
		}

		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverviewListView));
			this.rbcMain = new DocumentRibbon();
			this.imcSmall = new DevExpress.Utils.ImageCollection(this.components);
			this.bmiRefresh = new DevExpress.XtraBars.BarButtonItem();
			this.bmiAllProjects = new DevExpress.XtraBars.BarButtonItem();
			this.bmiAutoColumns = new DevExpress.XtraBars.BarButtonItem();
			this.bmiExport = new DevExpress.XtraBars.BarButtonItem();
			this.bmiViews = new DevExpress.XtraBars.BarSubItem();
			this.imcLarge = new DevExpress.Utils.ImageCollection(this.components);
			this.rbpOverview = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rbgData = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rbgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.stbMain = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
			this.grdList = new ActivityListPage();
			((System.ComponentModel.ISupportInitialize)(this.rbcMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imcSmall)).BeginInit();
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
				this.bmiAutoColumns,
				this.bmiExport,
				this.bmiViews});
			this.rbcMain.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
			this.rbcMain.LargeImages = this.imcLarge;
			this.rbcMain.Location = new System.Drawing.Point(0, 0);
			this.rbcMain.MaxItemId = 14;
			this.rbcMain.Name = "rbcMain";
			this.rbcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
				this.rbpOverview});
			this.rbcMain.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
			this.rbcMain.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
			this.rbcMain.ShowToolbarCustomizeItem = false;
			this.rbcMain.Size = new System.Drawing.Size(975, 144);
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
			// 
			// bmiRefresh
			// 
			this.bmiRefresh.Id = 8;
			this.bmiRefresh.ImageIndex = 0;
			this.bmiRefresh.LargeImageIndex = 0;
			this.bmiRefresh.Name = "bmiRefresh";
			this.bmiRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiRefresh_ItemClick);
			// 
			// bmiAllProjects
			// 
			this.bmiAllProjects.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.bmiAllProjects.Id = 10;
			this.bmiAllProjects.ImageIndex = 2;
			this.bmiAllProjects.LargeImageIndex = 1;
			this.bmiAllProjects.Name = "bmiAllProjects";
			this.bmiAllProjects.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiAllProjects_DownChanged);
			// 
			// bmiAutoColumns
			// 
			this.bmiAutoColumns.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.bmiAutoColumns.Down = true;
			this.bmiAutoColumns.Id = 11;
			this.bmiAutoColumns.ImageIndex = 1;
			this.bmiAutoColumns.LargeImageIndex = 2;
			this.bmiAutoColumns.Name = "bmiAutoColumns";
			this.bmiAutoColumns.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiAutoColumns_DownChanged);
			// 
			// bmiExport
			// 
			this.bmiExport.Id = 12;
			this.bmiExport.ImageIndex = 3;
			this.bmiExport.LargeImageIndex = 3;
			this.bmiExport.Name = "bmiExport";
			this.bmiExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiExport_ItemClick);
			// 
			// bmiViews
			// 
			this.bmiViews.Id = 13;
			this.bmiViews.Name = "bmiViews";
			this.bmiViews.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			// 
			// imcLarge
			// 
			this.imcLarge.ImageSize = new System.Drawing.Size(32, 32);
			this.imcLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcLarge.ImageStream")));
			this.imcLarge.Images.SetKeyName(0, "Refresh_.png");
			this.imcLarge.Images.SetKeyName(1, "AllProjects_.png");
			this.imcLarge.Images.SetKeyName(2, "AutoSize_.png");
			this.imcLarge.Images.SetKeyName(3, "ActivityExport_.png");
			// 
			// rbpOverview
			// 
			this.rbpOverview.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
				this.rbgData,
				this.rbgView});
			this.rbpOverview.Name = "rbpOverview";
			// 
			// rbgData
			// 
			this.rbgData.ItemLinks.Add(this.bmiAllProjects);
			this.rbgData.ItemLinks.Add(this.bmiExport, true);
			this.rbgData.Name = "rbgData";
			this.rbgData.ShowCaptionButton = false;
			// 
			// rbgView
			// 
			this.rbgView.ItemLinks.Add(this.bmiAutoColumns);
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
			this.stbMain.Size = new System.Drawing.Size(975, 31);
			// 
			// grdList
			// 
			this.grdList.DataSource = null;
			this.grdList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdList.Location = new System.Drawing.Point(0, 144);
			this.grdList.Name = "grdList";
			this.grdList.Size = new System.Drawing.Size(975, 373);
			this.grdList.TabIndex = 8;
			// 
			// OverviewListView
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(975, 548);
			this.Controls.Add(this.grdList);
			this.Controls.Add(this.stbMain);
			this.Controls.Add(this.rbcMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "OverviewListView";
			this.Ribbon = this.rbcMain;
			this.StatusBar = this.stbMain;
			((System.ComponentModel.ISupportInitialize)(this.rbcMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imcSmall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imcLarge)).EndInit();
			this.ResumeLayout(false);
		}

		private DocumentRibbon rbcMain;
		private DevExpress.XtraBars.Ribbon.RibbonStatusBar stbMain;
		private DevExpress.XtraBars.Ribbon.RibbonPage rbpOverview;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgData;
		private DevExpress.Utils.ImageCollection imcSmall;
		private DevExpress.XtraBars.BarButtonItem bmiRefresh;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgView;
		private DevExpress.XtraBars.BarButtonItem bmiAllProjects;
		private DevExpress.XtraBars.BarButtonItem bmiAutoColumns;
		private DevExpress.XtraBars.BarButtonItem bmiExport;
		private DevExpress.XtraBars.BarSubItem bmiViews;
		private DevExpress.Utils.ImageCollection imcLarge;
		private ActivityListPage grdList;

		#endregion

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			// Uses the same "OverviewListView.Grid" key that OnSetupEditors loads and ViewManager
			// works with, so the next opening restores this layout.
			LayoutData.SaveState(null, "OverviewListView.Grid", grdList.GridView);
		}

		protected override void OnLoadOptions()
		{
			base.OnLoadOptions();
			// Module.AllProjects is passed to ToBool as the fallback value for the stored option.
			bmiAllProjects.Down = Context.Options["OverviewListView.AllProjects", true].ToBool(Module.AllProjects);
		}

		protected override void OnSaveOptions()
		{
			base.OnSaveOptions();
			// The toggle state is written first, and SaveChanges then persists the options.
			Context.Options["OverviewListView.AllProjects", true].Value = bmiAllProjects.Down;
			Context.Options.SaveChanges();
		}

		protected override void OnLoadLayout()
		{
			base.OnLoadLayout();
			// ViewManager fills the bmiViews submenu for this grid under the shared layout key and
			// receives ViewChanged as its callback.
			ViewManager.SetupViews("OverviewListView.Grid", bmiViews, grdList.GridView, new Action(ViewChanged));
		}

		private void ViewChanged()
		{
			// Keeps the toggle in step with the column auto-width of the view just applied.
			bmiAutoColumns.Down = grdList.GridView.OptionsView.ColumnAutoWidth;
		}

		protected override void OnSaveLayout()
		{
			base.OnSaveLayout();
		}

		public override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			Text = Strings["View.Title"];
			rbpOverview.Text = Strings["RibbonPage.Overview"];
			rbgData.Text = Strings["RibbonGroup.Data"];
			rbgView.Text = Strings["RibbonGroup.View"];
			bmiAllProjects.Caption = Strings["Check.AllProjects"];
			bmiAutoColumns.Caption = Strings["Check.AutoColumns"];
			bmiExport.Caption = Strings["Button.Export"];
			bmiRefresh.Caption = Strings["Button.Refresh"];
		}

		protected override void OnSetupEditors()
		{
			base.OnSetupEditors();
			// The module assigns data first, then the saved layout is applied to the grid view.
			Module.AssignData();
			LayoutData.LoadState(null, "OverviewListView.Grid", grdList.GridView);
		}

		public void RefreshView()
		{
			grdList.GridView.RefreshData();
		}

		private void bmiRefresh_ItemClick(object sender, ItemClickEventArgs e)
		{
			RefreshView();
		}

		private void bmiAutoColumns_DownChanged(object sender, ItemClickEventArgs e)
		{
			// Only forwards the toggle state; the module applies the column width behaviour.
			Module.AutoColumns = bmiAutoColumns.Down;
		}

		private void bmiAllProjects_DownChanged(object sender, ItemClickEventArgs e)
		{
			Module.AllProjects = bmiAllProjects.Down;
		}

		private void bmiExport_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (var dial = new SaveFileDialog())
			{
				dial.AddExtension = true;
				dial.CheckPathExists = true;
				dial.OverwritePrompt = true;
				dial.FileName = "ActivityList";
				dial.DefaultExt = "xlsx";
				// The selected filter entry is not read afterwards; GetExportFormat works from the
				// final file name. With AddExtension and DefaultExt, a name typed without an
				// extension gets ".xlsx".
				dial.Filter = "Microsoft Excel(*.xlsx)|*.xlsx|Microsoft Excel 97-2003 (*.xls)|*.xls|Semicolon Delimited CSV (*.csv)|*.csv|Web Page (*.htm;*.html)|*.htm;*.html|PDF File (*.pdf)|*.pdf";

				if (dial.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						var exportType = GetExportFormat(dial.FileName);
						// If export succeeds, the user can open the file, which Process.Start
						// hands to the shell's associated program.
						grdList.GridView.Export(exportType, dial.FileName, GetExportOptions(exportType));

						if (XtraMessageBox.Show(this, "Activities were successfully exported. Do you want to open exported file?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							Process.Start(dial.FileName);
					}
					catch (Exception ex)
					{
						// Exceptions from exporting or from starting the file both end here, and
						// only their message is shown.
						XtraMessageBox.Show(this, "Activity export failed.\r\n\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		private ExportTarget GetExportFormat(string fileName)
		{
			// Example: "List.HTM" gives ".HTM", then ".htm", then "htm", which maps to Html below.
			var extension = Path.GetExtension(fileName).ToLower().Replace(".", string.Empty);

			// Any other extension, for example "txt", falls back to Xlsx, so such a file still
			// receives Excel content.
			if (extension == "xlsx")
				return ExportTarget.Xlsx;
			else if (extension == "xls")
				return ExportTarget.Xls;
			else if (extension == "csv")
				return ExportTarget.Csv;
			else if (extension == "html" || extension == "htm")
				return ExportTarget.Html;
			else if (extension == "pdf")
				return ExportTarget.Pdf;
			else
				return ExportTarget.Xlsx;
		}

		private ExportOptionsBase GetExportOptions(ExportTarget target)
		{
			switch (target)
			{
				case ExportTarget.Xlsx:
					// TextExportMode.Text writes cells as their displayed text, not as raw values.
					return new XlsxExportOptions(TextExportMode.Text, true, false);
				case ExportTarget.Xls:
					return new XlsExportOptions(TextExportMode.Text, true, false, false, false);
				case ExportTarget.Csv:
					// Uses a semicolon separator and the system default encoding, which matches
					// the "Semicolon Delimited CSV" filter entry.
					return new CsvExportOptions(";", Encoding.Default, TextExportMode.Text);
				case ExportTarget.Html:
					return new HtmlExportOptions();
				case ExportTarget.Pdf:
					return new PdfExportOptions();
				default:
					// GetExportFormat returns only the five targets above, so bmiExport_ItemClick
					// never reaches this branch.
					return null;
			}
		}

		private void grvData_DoubleClick(object sender, EventArgs e)
		{
			// Hit-testing the click point separates data rows, which have non-negative handles,
			// from group rows, headers and empty space.
			var info = grdList.GridView.CalcHitInfo((e as MouseEventArgs).Location);

			if (info.InRow && info.RowHandle >= 0 && (e as MouseEventArgs).Button == System.Windows.Forms.MouseButtons.Left)
			{
				// The focused row is read here because the first click of the double-click has
				// already moved focus to the clicked row.
				var act = (Model.Activity)grdList.GridView.GetFocusedRow();

				if (act != null)
					Context.MainModule.ShowActivity(act);
			}
		}

		private void grvData_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			var act = (Model.Activity)grdList.GridView.GetFocusedRow();

			// A null focused row, for example in an empty grid, leaves the main module's previous
			// selection unchanged.
			if (act != null)
				Context.MainModule.SelectedActivity = act;
		}
	}
}
