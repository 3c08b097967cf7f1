/*
 * Hosts an overview summary as a ribbon document: ribbon editors for period, date range, an
 * all-projects toggle and a breakdown toggle, plus a drop-down panel of five checked filter
 * combos. Each editor's change handler copies its value into the matching property of the
 * OverviewSummaryModule, so loading options by setting editor values also drives the module.
 * OnLoadOptions and OnSaveOptions keep the same "OverviewSummaryView.*" keys, and loading is
 * wrapped in Module.BeginUpdate/EndUpdate. The Settings button turns bold whenever any filter
 * narrows its list.
 */
namespace TomShane.Velratec
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using System.Windows.Forms;

    internal partial class OverviewSummaryView : DocumentView
    {
        #region Properties

        /// <summary>
        /// Uses an "as" cast, so this is null when the base module is another type; only
        /// FilterCustomDisplayText and UpdateFilterFont check for that.
        /// </summary>
        public OverviewSummaryModule Module
        {
            get { return base.Module as OverviewSummaryModule; }
        }

        public OverviewSummaryPage Page
        {
            get { return this.pnlSummary; }
        }

        public BarEditItem DateFromEdit
        {
            get { return this.bmiDateFrom; }
        }

        public BarEditItem DateToEdit
        {
            get { return this.bmiDateTo; }
        }
        #endregion
    
        #region Constructors and Destructors

        /// <summary>
        /// Owned by this view: created against Context.Session at construction, reloaded by
        /// SetupRegions, and disposed and set to null in Dispose.
        /// </summary>
        DevExpress.Xpo.XPCollection<TomShane.Velratec.Model.ActivityRegion> regions = new DevExpress.Xpo.XPCollection<TomShane.Velratec.Model.ActivityRegion>(Context.Session);

        /// <summary>
        /// The page is added to the ribbon's default category, and the view, page and chart all
        /// take the theme document colour. All five filter combos share the same two handlers,
        /// which branch on sender.
        /// </summary>
        public OverviewSummaryView()
        {
            this.InitializeComponent();

            // Add the pages
            this.rbcMain.DefaultCategory.Pages.Add(this.rbpOverview);
           

            // Setup the chart
            this.BackColor = this.Page.BackColor = this.Page.Chart.BackColor = Helpers.GetThemeDocumentColor();

            // Adding a sixth filter means adding branches to both shared handlers and adding it to
            // UpdateFilterFont and btnClearFilter_Click.
            txtRegions.CustomDisplayText += FilterCustomDisplayText;
            txtRegions.EditValueChanged += FilterEditValueChanged;

            txtCategories.CustomDisplayText += FilterCustomDisplayText;
            txtCategories.EditValueChanged += FilterEditValueChanged;

            txtEvents.CustomDisplayText += FilterCustomDisplayText;
            txtEvents.EditValueChanged += FilterEditValueChanged;

            txtConditions.CustomDisplayText += FilterCustomDisplayText;
            txtConditions.EditValueChanged += new EventHandler(FilterEditValueChanged);

            txtFeeling.CustomDisplayText += new CustomDisplayTextEventHandler(FilterCustomDisplayText);
            txtFeeling.EditValueChanged += new EventHandler(FilterEditValueChanged);

           }
        #endregion

        #region Methods

        /// <summary>
        /// The regions collection is set to null after disposal, so a repeated call skips it and
        /// SetupRegions stops binding it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.regions != null)
            {
                this.regions.Dispose();
                this.regions = null;
            }
            if (disposing && (this.components != null)) this.components.Dispose();

            base.Dispose(disposing);
        }
 
        /// <summary>
        /// Each read falls back to the current module or page value when nothing is stored.
        /// Assigning EditValue or Down raises the change handlers, which write back into Module
        /// between BeginUpdate and EndUpdate.
        /// </summary>
        protected override void OnLoadOptions()
        {
            base.OnLoadOptions();

            // Begin the loading of options
            this.Module.BeginUpdate();

            // The period is stored as an int and cast back to OverviewPeriod, because
            // bmiPeriod_EditValueChanged unboxes EditValue as that enum.
            this.bmiPeriod.EditValue = ((OverviewPeriod)Context.Options["OverviewSummaryView.Period", true].ToInt((int)this.Module.Period)); 

            // Load the date ranges
            bmiDateFrom.EditValue = Context.Options["OverviewSummaryView.DateFrom", true].ToDateTime(this.Module.DateFrom);
            bmiDateTo.EditValue = Context.Options["OverviewSummaryView.DateTo", true].ToDateTime(this.Module.DateTo);

            // Load the lookups
            this.txtRegions.EditValue = Context.Options["OverviewSummaryView.Regions", true].Value;
            // Like the regions line above, the raw stored value is assigned without a fallback;
            // FilterEditValueChanged casts it to String, so it must be a string or null.
            this.txtCategories.EditValue = Context.Options["OverviewSummaryView.Categories", true].Value;
            this.txtFeeling.EditValue = Context.Options["OverviewSummaryView.Feeling", true].Value;
            this.txtEvents.EditValue = Context.Options["OverviewSummaryView.Events", true].Value;
            this.txtConditions.EditValue = Context.Options["OverviewSummaryView.Conditions", true].Value;

            // Bind the data
            this.bmiAllProjects.Down = Context.Options["OverviewSummaryView.AllProjects", true].ToBool(this.Module.AllProjects);

            // Load the breakdown options
            this.bmiBreakdown.Down = Context.Options["OverviewSummaryView.BreakdownVisible", true].ToBool(this.pnlSummary.BreakdownVisible);
            // The breakdown is stored as an int and restored through the page's breakdown editor,
            // defaulting to Page.Breakdown (Category, as set by the designer).
            Page.BreakdownEdit.EditValue = (OverviewSummaryBreakdown) Context.Options["OverviewSummaryView.Breakdown", true].ToInt((int)this.Page.Breakdown);

            // Update the enabled flags
            this.Module.EndUpdate();

            // Update the filter state
            this.UpdateFilterFont();
        }
 
        /// <summary>
        /// Mirrors OnLoadOptions key for key, then commits everything with a single SaveChanges
        /// call at the end.
        /// </summary>
        protected override void OnSaveOptions()
        {
            base.OnSaveOptions();

            // Save the summary options
            Context.Options["OverviewSummaryView.Period", true].Value = (int)this.bmiPeriod.EditValue;

            // Save the date ranges
            Context.Options["OverviewSummaryView.DateFrom", true].Value = this.bmiDateFrom.EditValue;
            Context.Options["OverviewSummaryView.DateTo", true].Value = this.bmiDateTo.EditValue;

            // Save the lookupss
            Context.Options["OverviewSummaryView.Regions", true].Value = this.txtRegions.EditValue;
            Context.Options["OverviewSummaryView.Categories", true].Value = this.txtCategories.EditValue;
            Context.Options["OverviewSummaryView.Feeling", true].Value = this.txtFeeling.EditValue;
            Context.Options["OverviewSummaryView.Events", true].Value = this.txtEvents.EditValue;
            Context.Options["OverviewSummaryView.Conditions", true].Value = this.txtConditions.EditValue;

            // Save the radio options
            Context.Options["OverviewSummaryView.AllProjects", true].Value = this.bmiAllProjects.Down;
            // Unboxing to int needs BreakdownEdit.EditValue to hold a boxed
            // OverviewSummaryBreakdown; the Period line above has the same requirement for
            // OverviewPeriod.
            Context.Options["OverviewSummaryView.Breakdown", true].Value = (int)this.Page.BreakdownEdit.EditValue;

            // Save the settings
            Context.Options["OverviewSummaryView.BreakdownVisible", true].Value = this.bmiBreakdown.Down;

            // Save the options
            Context.Options.SaveChanges();
        }
 
        public override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();
        }

        /// <summary>
        /// Regions come from the database collection, and the other four filters and the period
        /// list are filled from enum types.
        /// </summary>
        protected override void OnSetupEditors()
        {
            base.OnSetupEditors();

            // Load the regions
            this.SetupRegions();

            // Load the edit lookups
            Helpers.SetupLookupEdit(ref txtCategories, typeof(ActivityCategory), 0);
            Helpers.SetupLookupEdit(ref txtFeeling, typeof(ActivityFeeling), 0);
            Helpers.SetupLookupEdit(ref txtEvents, typeof(ActivityEvent), 0);
            Helpers.SetupLookupEdit(ref txtConditions, typeof(ActivityConditions), 0);

            // Load the lookups
            Helpers.SetupLookupEdit(ref repPeriod, typeof(OverviewPeriod), bmiPeriod.Width);
       }
        /// <summary>
        /// Reloads the collection from the session before binding it, with Id as the value and Name
        /// as the text. It does nothing once Dispose has cleared regions.
        /// </summary>
        public void SetupRegions()
        {
            if ((this.regions != null))
            {
                this.regions.Reload();
                Helpers.SetupLookupEdit(ref txtRegions, this.regions, "Id", "Name");
            }
        }

        /// <summary>
        /// Replaces the list of checked items with a summary text computed from the module's parsed
        /// list rather than from the editor's checks. For example, with 3 of 5 regions in
        /// Module.RegionsList the combo shows "(Filtered)".
        /// </summary>
        private void FilterCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (Module != null)
            {
                if (sender == txtRegions) e.DisplayText = GetFilterText(Module.RegionsList, txtRegions.Properties.Items);
                else if (sender == txtCategories) e.DisplayText = GetFilterText(Module.CategoriesList, txtCategories.Properties.Items);
                else if (sender == txtEvents) e.DisplayText = GetFilterText(Module.EventsList, txtEvents.Properties.Items);
                else if (sender == txtFeeling) e.DisplayText = GetFilterText(Module.FeelingList, txtFeeling.Properties.Items);
                else if (sender == txtConditions) e.DisplayText = GetFilterText(Module.ConditionsList, txtConditions.Properties.Items);
            }
        }

        /// <summary>
        /// Passes the combo's delimited string value to the matching module property, then
        /// recomputes the bold state of the Settings button from the module's updated lists.
        /// </summary>
        private void FilterEditValueChanged(object sender, EventArgs e)
        {
            if (sender == txtRegions) Module.Regions = (String)this.txtRegions.EditValue;
            else if (sender == txtCategories) Module.Categories = (String)this.txtCategories.EditValue;
            else if (sender == txtEvents) Module.Events = (String)this.txtEvents.EditValue;
            else if (sender == txtFeeling) Module.Feeling = (String)this.txtFeeling.EditValue;
            else if (sender == txtConditions) Module.Conditions = (String)this.txtConditions.EditValue;

            // Update the title
            UpdateFilterFont();
        }

        /// <summary>
        /// An empty list and a full list both mean nothing is narrowed. With 5 items, 0 checked
        /// gives "(All)", 5 gives "(All)" and 2 gives "(Filtered)".
        /// </summary>
        private String GetFilterText(List<int> list, CheckedListBoxItemCollection items)
        {
            String identifier = "(Filtered)";
            if (list.Count == 0 || list.Count == items.Count) identifier = "(All)";
            return identifier;
        }

        /// <summary>
        /// Exactly the negation of GetFilterText's "(All)" test, so the combo text and the button
        /// font always agree.
        /// </summary>
        private bool IsFiltered(List<int> list, CheckedListBoxItemCollection items)
        {
            return list.Count != 0 && list.Count != items.Count;
        }

        /// <summary>
        /// The five checks are ORed, so evaluation stops at the first filter that narrows its list.
        /// </summary>
        private void UpdateFilterFont()
        {
            if (Module != null)
            {
                bool filtered = this.IsFiltered(Module.RegionsList, txtRegions.Properties.Items) ||
                                           this.IsFiltered(Module.CategoriesList, txtCategories.Properties.Items) ||
                                           this.IsFiltered(Module.EventsList, txtEvents.Properties.Items) ||
                                           this.IsFiltered(Module.FeelingList, txtFeeling.Properties.Items) ||
                                           this.IsFiltered(Module.ConditionsList, txtConditions.Properties.Items);
                                
                // Update the ribbon page fonts
                this.SetFilterFont(filtered);
            }
        }

        /// <summary>
        /// The bold font is assigned to all four appearance states on every call; UseFont alone
        /// decides whether it shows, so an unfiltered state falls back to the regular font.
        /// </summary>
        private void SetFilterFont(bool filtered)
        {
            this.bmiFilterOptions.ItemAppearance.Normal.Font =
                this.bmiFilterOptions.ItemAppearance.Disabled.Font =
                this.bmiFilterOptions.ItemAppearance.Pressed.Font =
                this.bmiFilterOptions.ItemAppearance.Hovered.Font = Helpers.BoldFont;

            // Update the title
            this.bmiFilterOptions.ItemAppearance.Normal.Options.UseFont =
                this.bmiFilterOptions.ItemAppearance.Disabled.Options.UseFont =
                this.bmiFilterOptions.ItemAppearance.Pressed.Options.UseFont =
                this.bmiFilterOptions.ItemAppearance.Hovered.Options.UseFont = filtered;
        }

        /// <summary>
        /// Unchecks every item in all five combos. Each RefreshEditValue pushes the new checks into
        /// EditValue, which raises FilterEditValueChanged inside the BeginUpdate/EndUpdate pair.
        /// </summary>
        private void btnClearFilter_Click(object sender, EventArgs e)
        {
            this.Module.BeginUpdate();

            // Reset the drop-down filters
            this.txtRegions.RefreshEditValue();
            this.txtCategories.RefreshEditValue();
            this.txtEvents.RefreshEditValue();
            this.txtConditions.RefreshEditValue();

            // Turn off the regions
            foreach (CheckedListBoxItem item in this.txtRegions.Properties.Items) item.CheckState = CheckState.Unchecked;
            this.txtRegions.RefreshEditValue();

            // Turn off the categories
            foreach (CheckedListBoxItem item in this.txtCategories.Properties.Items) item.CheckState = CheckState.Unchecked;
            this.txtCategories.RefreshEditValue();

            // Turn off the feeling
            foreach (CheckedListBoxItem item in this.txtFeeling.Properties.Items) item.CheckState = CheckState.Unchecked;
            this.txtFeeling.RefreshEditValue();

            // Turn off the events
            foreach (CheckedListBoxItem item in this.txtEvents.Properties.Items) item.CheckState = CheckState.Unchecked;
            this.txtEvents.RefreshEditValue();

            // Turn off the conditions
            foreach (CheckedListBoxItem item in this.txtConditions.Properties.Items) item.CheckState = CheckState.Unchecked;
            this.txtConditions.RefreshEditValue();

            this.Module.EndUpdate();
        }

        /// <summary>
        /// Asks the module to refresh with the SelfRefresh reason.
        /// </summary>
        private void bmiRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Module.Refresh(RefreshReason.SelfRefresh);
        }

        /// <summary>
        /// Wired to DownChanged rather than ItemClick, so it also runs when OnLoadOptions sets
        /// Down.
        /// </summary>
        private void bmiAllProjects_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Module.AllProjects = (bool)this.bmiAllProjects.Down;
        }

        /// <summary>
        /// Requires EditValue to be a boxed OverviewPeriod; OnLoadOptions guarantees this by
        /// casting the stored int.
        /// </summary>
        private void bmiPeriod_EditValueChanged(object sender, EventArgs e)
        {
            this.Module.Period = (OverviewPeriod)this.bmiPeriod.EditValue;
        }
        
        /// <summary>
        /// repDateFrom disallows null input, which keeps this DateTime unbox valid.
        /// </summary>
        private void bmiDateFrom_EditValueChanged(object sender, EventArgs e)
        {
            this.Module.DateFrom = (DateTime)this.bmiDateFrom.EditValue;
        }

        /// <summary>
        /// repDateTo likewise disallows null input; no ordering between From and To is checked
        /// here.
        /// </summary>
        private void bmiDateTo_EditValueChanged(object sender, EventArgs e)
        {
            this.Module.DateTo = (DateTime)this.bmiDateTo.EditValue;
        }

        /// <summary>
        /// Shows or hides the page's breakdown area. Because it is wired to DownChanged, it also
        /// fires when OnLoadOptions restores Down.
        /// </summary>
        private void bmiBreakdown_DownChanged(object sender, ItemClickEventArgs e)
        {
            this.pnlSummary.BreakdownVisible = this.bmiBreakdown.Down;
        }
        #endregion

    }
}
