/*
 * Hosts a document view with a ribbon and a read-only vertical activities grid, both wired up in
 * the designer part of the class. Clicking the refresh button asks the owning module to refresh
 * itself. The grid's draw handlers recolour text to the current theme. Saving options commits the
 * context's options after the base class has saved.
 */
using System;
using System.Windows.Forms;

using DevExpress;
using DevExpress.Xpo;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars;
using DevExpress.XtraScheduler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraCharts;

using TomShane.Velratec.Properties;

using System.Reflection;
using System.Drawing.Imaging;
using TomShane.Velratec.Weather;

namespace TomShane.Velratec
{
	internal partial class ComparisonView : DocumentView, IActivityDocumentView
	{
		/// <summary>
		/// Hides the base Module with a typed one; the as cast yields null when the base module is
		/// not a ComparisonModule.
		/// </summary>
		public new ComparisonModule Module
		{
			get { return base.Module as ComparisonModule; }
		}

		public DevExpress.XtraVerticalGrid.VGridControl ActivitiesGrid
		{
			get { return this.grdActivities; }
		}

        public ComparisonView()
        {
            InitializeComponent();
        }

        public override void OnLocalizeStrings()
        {
			base.OnLocalizeStrings();
			
			// Main
			this.Text = this.Strings["View.Title"];
			rbpComparison.Text = this.Strings["RibbonPage.Comparison"];
			rbgView.Text = this.Strings["RibbonGroup.View"];
			
			// Buttons
			this.bmiRefresh.Caption = this.Strings["Button.Refresh"];
        }

		protected override void OnLoadOptions()
		{
			base.OnLoadOptions();
		}

		protected override void OnSaveOptions()
		{
			base.OnSaveOptions();

			// Commits the option changes once the base class has finished its own save step.
			Context.Options.SaveChanges();
		}

		protected override void OnLoadLayout()
		{
			base.OnLoadLayout();
		}

		protected override void OnSaveLayout()
		{
			base.OnSaveLayout();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		private void bmiRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.Module.Refresh(RefreshReason.SelfRefresh);
		}

        private void grdActivities_CustomDrawRowValueCell(object sender, DevExpress.XtraVerticalGrid.Events.CustomDrawRowValueCellEventArgs e)
        {
			// Runs for each value cell, so value text follows the theme colour instead of the
			// grid's appearance setting.
			e.Appearance.ForeColor = Helpers.GetThemeTextColor();
        }

        private void grdActivities_CustomDrawRowHeaderCell(object sender, DevExpress.XtraVerticalGrid.Events.CustomDrawRowHeaderCellEventArgs e)
        {
			e.Appearance.ForeColor = Helpers.GetThemeTextColor();
		}
    }
}
