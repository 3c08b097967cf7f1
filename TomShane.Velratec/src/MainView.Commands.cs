/*
 * Ribbon and grid event handlers for the main form: choosing how activities are split, moving,
 * merging and importing activities, switching modules, sorting and summarising the activities
 * grid, and limiting dock guides. Split choices are stored in module.SplitDistance as one number:
 * zero means laps, a negative value means climbs and a positive value is a custom distance taken
 * from the customDistance field. The click handler writes this value and SyncSplitsMenu reads it
 * back into the menu. The grid summary handler keeps per-column row counts in fields so that its
 * Start, Calculate and Finalize phases can share them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Xpo;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using TomShane.Velratec.Core;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    partial class MainView : RibbonForm
    {
        #region Private methods

        /// <summary>
        /// The three split buttons act as a radio group: all are released, then only the clicked
        /// one is pressed. Its caption is copied to the parent menu, its mode is encoded into
        /// SplitDistance, and only map and chart documents are refreshed.
        /// </summary>
        void bmiSplitsLaps_ItemClick(object sender, ItemClickEventArgs e)
        {
            bmiSplitsLaps.Down = false;
            bmiSplitsCustom.Down = false;
            bmiSplitsClimbs.Down = false;

            (e.Item as BarButtonItem).Down = true;
            bmiSplits.Caption = e.Item.Caption;

            if (e.Item == bmiSplitsLaps)
            {
                // Zero selects lap splits; SyncSplitsMenu maps exactly zero back to the laps
                // button.
                module.SplitDistance = 0d;
            }
            else if (e.Item == bmiSplitsClimbs)
            {
                // Any negative value selects climb splits; SyncSplitsMenu treats every value below
                // zero as climbs.
                module.SplitDistance = -1d;
            }
            else if (e.Item == bmiSplitsCustom)
            {
                // The custom mode reuses the last distance the user entered, held in
                // customDistance between clicks.
                module.SplitDistance = customDistance;
            }

            RefreshDocuments(DocumentTypes.Map | DocumentTypes.Chart, RefreshReason.Splits, false);
        }

        private void bmiSplitsSetDistance_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog updates customDistance through ref. The new value reaches the module only
            // if custom mode is currently pressed; otherwise it is kept until the custom button is
            // clicked.
            Helpers.DistanceInputBox(Global.Strings["DistanceInputBox.Title"], Global.Strings["DistanceInputBox.Label", ":"], ref customDistance);

            if (bmiSplitsCustom.Down)
            {
                module.SplitDistance = customDistance;
                RefreshDocuments(DocumentTypes.Map | DocumentTypes.Chart, RefreshReason.Splits, false);
            }
        }

        /// <summary>
        /// Rebuilds the button states and caption from module.SplitDistance, reversing the encoding
        /// used by the click handler. For example, 1000 presses custom, 0 presses laps and -1
        /// presses climbs.
        /// </summary>
        void SyncSplitsMenu()
        {
            bmiSplitsCustom.Down = false;
            bmiSplitsLaps.Down = false;
            bmiSplitsClimbs.Down = false;
            
            if (module.SplitDistance > 0)
            {
                bmiSplitsCustom.Down = true;
                bmiSplits.Caption = bmiSplitsCustom.Caption;
            }
            else if (module.SplitDistance == 0)
            {
                bmiSplitsLaps.Down = true;
                bmiSplits.Caption = bmiSplitsLaps.Caption;
            }
            else if (module.SplitDistance < 0)
            {
                bmiSplitsClimbs.Down = true;
                bmiSplits.Caption = bmiSplitsClimbs.Caption;
            }
        }

        void bmiToolsUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The wait cursor is restored in finally, so it comes back even when CheckUpdates
            // throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                ActivationKeeper.CheckUpdates();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        void bmiToolsActivate_ItemClick(object sender, ItemClickEventArgs e)
        {
            module.ActivateProduct();

            // After the activation attempt, the button stays enabled only while ActivationKeeper
            // still reports the free version.
            bmiToolsActivate.Enabled = ActivationKeeper.FreeVersion;
        }

        void bmiFileHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowModule(typeof(WelcomeModule));
        }

        /// <summary>
        /// F1 help is routed to whichever module is currently shown.
        /// </summary>
        private void MainView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            module.ShowHelp();
        }

        private void bmiActivityCompare_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowActivityModule(typeof(ComparisonModule));
        }

        /// <summary>
        /// Returns the selected activities in the order the grid reports them. An empty selection
        /// yields an empty list.
        /// </summary>
        List<Activity> GetSelectedActivities()
        {
            // Negative row handles, which the grid uses for group rows, are dropped so that GetRow
            // returns only Activity data rows.
            int[] selection = grvActivities.GetSelectedRows().Where(x => x >= 0).ToArray();

            List<Activity> list = new List<Activity>();
            foreach (int rowIndex in selection)
            {
                Activity row = (Activity)grvActivities.GetRow(rowIndex);
                list.Add(row);
            }

            return list;
        }

        private void bmiActivityMove_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (OpenProjectView view = new OpenProjectView(true))
            {
                if (view.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen project is loaded by key from the shared session. A null result
                    // is ignored by MoveActivities.
                    Project project = Context.Session.GetObjectByKey<Project>(view.ProjectId);
                    MoveActivities(project);
                }
            }
        }

        /// <summary>
        /// A null project or a "No" answer leaves every activity unchanged. Otherwise each selected
        /// activity is reassigned to the project, with the name of the target project shown in the
        /// confirmation.
        /// </summary>
        void MoveActivities(Project project)
        {
            if (project != null)
            {
                if (XtraMessageBox.Show(this, string.Format(Global.Messages["ConfirmActivityMove"], project.Name), Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The reassignments are wrapped in BeginUpdate/EndUpdate so the properties
                    // control is not refreshed once per activity.
                    ctrlProperties.BeginUpdate();
                    List<Activity> list = GetSelectedActivities();
                    foreach (Activity activity in list)
                    {
                        activity.Project = project;
                    }
                    ctrlProperties.EndUpdate();
                }
            }
        }

        void bmiOverviewGrid_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowModule(typeof(OverviewListModule));
        }

        void bmiOverviewSummary_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowModule(typeof(OverviewSummaryModule));
        }

        void bmiOverviewChart_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowModule(typeof(OverviewChartModule));
        }

        void bmiActivitiesToolbar_DownChanged(object sender, ItemClickEventArgs e)
        {
            // Toggling the toolbar button brings the grid's group summary in line with the new
            // state.
            SyncGroupSummary();
        }

        private void bmiActivityEditor_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowActivityModule(typeof(EditorModule));
        }

        private void bmiActivityMerge_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A merge needs at least two selected rows.
            if (grvActivities.SelectedRowsCount > 1)
            {
                // Only activities with device data are kept, and duplicates are removed. The merge
                // dialog opens only if two or more remain.
                List<Activity> list = GetSelectedActivities().Where(x => x.DeviceData).Distinct().ToList();

                if (list.Count > 1)
                {
                    using (ActivityMergeView view = new ActivityMergeView(list))
                    {
                        if (view.ShowDialog(this) == DialogResult.OK)
                        {
                            // After a successful merge, the properties and every document type are
                            // refreshed because the activity data changed.
                            RefreshProperties();
                            RefreshDocuments(DocumentTypes.All, RefreshReason.Activity, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Importing has two stages: first files are picked from the device, then their names are
        /// handed to the import dialog. An empty pick shows a "no data" message instead.
        /// </summary>
        private void bmiActivityImportDevice_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (DeviceImportView selectView = new DeviceImportView())
            {
                if (selectView.ShowDialog(this) == DialogResult.OK)
                {
                    if (selectView.FileNames.Count > 0)
                    {
                        using (ActivityImportView view = new ActivityImportView())
                        {
                            view.FileNames.AddRange(selectView.FileNames);
                            view.ShowDialog(this);
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show(this, Global.Messages["NoDataOnDevice"], Global.Strings["Information"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Compares cell values with Comparer.Default. On a non-date column, ties are broken by
        /// activity date, so rows with equal values stay in date order.
        /// </summary>
        void grvActivities_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            e.Result = Comparer.Default.Compare(e.Value1, e.Value2);

            if (e.Column != colActivityDate && e.Result == 0)
            {
                e.Result = Comparer.Default.Compare((e.RowObject1 as Activity).Date, (e.RowObject2 as Activity).Date);

                // When the date column and the sorted column have opposite sort orders, the sign
                // of the tie-break is flipped. For example, equal values with Date1 earlier give
                // -1, which becomes 1.
                if (e.Result != 0 && colActivityDate.SortOrder != e.Column.SortOrder)
                {
                    e.Result = e.Result < 0 ? 1 : -1;
                }
            }

            // Handled must be set, or the grid ignores e.Result and applies its default
            // comparison.
            e.Handled = true;
        }

        #endregion

        private void bmiToolCategoryColors_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (CategoryColorsView colorsView = new CategoryColorsView())
            {
                colorsView.ShowDialog(this);
            }
        }

        private void bmiAllProjects_DownChanged(object sender, ItemClickEventArgs e)
        {
            // The AllProjects property mirrors the pressed state of the toggle button.
            AllProjects = bmiAllProjects.Down;
        }

        /// <summary>
        /// Custom summaries run in three phases. Start seeds each total, Calculate folds in each
        /// qualifying row, and Finalize turns sums into averages. TotalValue holds only the running
        /// sum, so averages keep their row counts in the tmpCount, hrCount, cadCount and powCount
        /// fields between phases.
        /// </summary>
        private void grvActivities_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            GridSummaryItem item = e.Item as GridSummaryItem;
            string itemName = item.FieldName;
            GridView view = sender as GridView;
            Activity row = (Activity)view.GetRow(e.RowHandle);

            if (e.SummaryProcess == CustomSummaryProcess.Start)
            {
                if (itemName == "AverageTemperatureInUnits")
                {
                    // An average starts from a zero sum and a zero counter.
                    e.TotalValue = 0.0;

                    tmpCount = 0;
                    return;
                }

                if (itemName == "MinimumTemperatureInUnits")
                {
                    // MaxValue is a seed that any real minimum reading will replace. Finalize
                    // treats a surviving seed as "no data".
                    e.TotalValue = double.MaxValue;
                    return;
                }

                if (itemName == "MaximumTemperatureInUnits")
                {
                    // MinValue is the matching seed for maximums, replaced by the first real
                    // reading.
                    e.TotalValue = double.MinValue;
                    return;
                }

                if (itemName == "AverageHeartRateInUnits")
                {
                    e.TotalValue = 0.0;

                    hrCount = 0;
                    return;
                }

                if (itemName == "MinimumHeartRateInUnits")
                {
                    e.TotalValue = double.MaxValue;
                    return;
                }

                if (itemName == "AverageCadenceInUnits")
                {
                    e.TotalValue = 0.0;

                    cadCount = 0;
                    return;
                }

                if (itemName == "AveragePowerInUnits")
                {
                    e.TotalValue = 0.0;

                    powCount = 0;
                    return;
                }

                // Summary items not listed here keep whatever value the grid gave them.
                return;
            }

            if (e.SummaryProcess == CustomSummaryProcess.Calculate)
            {
                // Rows without temperature data are skipped, so they neither add to the sum nor
                // raise the count.
                if (itemName == "AverageTemperatureInUnits" && TemperatureAvailable(row))
                {
                    tmpCount++;
                    e.TotalValue = (double)e.TotalValue + row.AverageTemperatureInUnits;
                    return;
                }

                if (itemName == "MinimumTemperatureInUnits" && TemperatureAvailable(row) && row.MinimumTemperatureInUnits < (double)e.TotalValue)
                {
                    e.TotalValue = row.MinimumTemperatureInUnits;
                    return;
                }

                if (itemName == "MaximumTemperatureInUnits" && TemperatureAvailable(row) && row.MaximumTemperatureInUnits > (double)e.TotalValue)
                {
                    e.TotalValue = row.MaximumTemperatureInUnits;
                    return;
                }

                // A zero heart rate counts as missing. For example, rows of 140, 0 and 150 give a
                // sum of 290 over a count of 2, which Finalize turns into 145.
                if (itemName == "AverageHeartRateInUnits" && row.AverageHeartRate > 0)
                {
                    hrCount++;
                    e.TotalValue = (double)e.TotalValue + row.AverageHeartRateInUnits;
                    return;
                }

                if (itemName == "MinimumHeartRateInUnits" && row.MinimumHeartRate > 0 && row.MinimumHeartRateInUnits < (double)e.TotalValue)
                {
                    e.TotalValue = row.MinimumHeartRateInUnits;
                    return;
                }

                if (itemName == "AverageCadenceInUnits" && row.AverageCadence > 0)
                {
                    cadCount++;
                    e.TotalValue = (double)e.TotalValue + row.AverageCadenceInUnits;
                    return;
                }

                if (itemName == "AveragePowerInUnits" && row.AveragePower > 0)
                {
                    powCount++;
                    e.TotalValue = (double)e.TotalValue + row.AveragePowerInUnits;
                    return;
                }

                return;
            }

            if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                // An empty view, a null total or a seed that was never replaced means no row
                // qualified, so 0.0 is shown instead of a sentinel.
                if (view.RowCount <= 0 || e.TotalValue == null || (double)e.TotalValue == double.MaxValue || (double)e.TotalValue == double.MinValue)
                {
                    e.TotalValue = 0.0;
                    return;
                }

                if (itemName == "AverageTemperatureInUnits")
                {
                    // Temperature is rounded to one decimal. For example, 20.4 and 21.0 give 41.4
                    // / 2 = 20.7. The other averages are rounded to whole numbers.
                    e.TotalValue = tmpCount > 0 ? Math.Round((double)e.TotalValue / tmpCount, 1) : 0.0;
                    return;
                }

                if (itemName == "AverageHeartRateInUnits")
                {
                    e.TotalValue = hrCount > 0 ? Math.Round((double)e.TotalValue / hrCount, 0) : 0.0;
                    return;
                }

                if (itemName == "AverageCadenceInUnits")
                {
                    e.TotalValue = cadCount > 0 ? Math.Round((double)e.TotalValue / cadCount, 0) : 0.0;
                    return;
                }

                if (itemName == "AveragePowerInUnits")
                {
                    e.TotalValue = powCount > 0 ? Math.Round((double)e.TotalValue / powCount, 0) : 0.0;
                }
            }
        }

        /// <summary>
        /// Temperature counts as recorded only when the checked readings are nonzero, so an exact
        /// zero reading is treated as absent.
        /// </summary>
        bool TemperatureAvailable(Activity activity)
        {
            return (activity.MinimumTemperature != 0 && activity.AverageTemperature != 0 && activity.MinimumTemperature != 0);
        }

        private void bmiAutoColumns_DownChanged(object sender, ItemClickEventArgs e)
        {
            // Auto-width of the grid columns follows the toggle button.
            grvActivities.OptionsView.ColumnAutoWidth = bmiAutoColumns.Down;
        }

        private void bmiHomeRecords_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowModule(typeof(RecordsModule));
        }

        /// <summary>
        /// While a dock panel is dragged, the center hint and all four center-side hints are
        /// disabled.
        /// </summary>
        private void docView_ShowingDockGuides(object sender, ShowingDockGuidesEventArgs e)
        {
            if (e.Document.IsDockPanel)
            {
                e.Configuration.Disable(DockHint.CenterBottom);
                e.Configuration.Disable(DockHint.CenterLeft);
                e.Configuration.Disable(DockHint.Center);
                e.Configuration.Disable(DockHint.CenterRight);
                e.Configuration.Disable(DockHint.CenterTop);
            }
        }
    }
}
