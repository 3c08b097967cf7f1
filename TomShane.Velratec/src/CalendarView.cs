/*
 * Shows a month calendar beside a grid: the grid lists the activities of the selected days, and
 * the calendar bolds the days that have activities. All data comes from
 * CalendarModule.GetActivities. The all-projects and refresh buttons go through the module, which
 * calls RefreshView back. Grid selections and row menus are passed on to the module and the main
 * window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    internal partial class CalendarView : DocumentView
    {
        public CalendarView()
        {
            InitializeComponent();
            // Puts the calendar page into the ribbon's default category.
            rbcMain.DefaultCategory.Pages.Add(rbpCalendar);
            // Mono's month calendar makes its rows just as high as its font's Height, too low for the days
            // of the default font here (DejaVu Sans); a font of Arial's metrics fits them
            calDays.Font = new System.Drawing.Font("Arial", 8.25f);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        public new CalendarModule Module
        {
            get { return base.Module as CalendarModule; }
        }

        public override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();
            Text = Strings["View.Title"];
            rbpCalendar.Text = Strings["RibbonPage.Calendar"];
            rbgData.Text = Strings["RibbonGroup.Data"];
            bmiAllProjects.Caption = Strings["Button.AllProjects"];
            bmiRefresh.Caption = Strings["Button.Refresh"];
            // Column captions come from the shared field names, so they match other views; the
            // other texts come from this view's own section.
            colDate.Caption = Global.Fields["Activity.Date"];
            colName.Caption = Global.Fields["Activity.Name"];
            colCategory.Caption = Global.Fields["Activity.Category"];
            colDistance.Caption = Global.Fields["Activity.Distance"];
            colTotalTime.Caption = Global.Fields["Activity.TotalTime"];
        }

        protected override void OnSetupEditors()
        {
            base.OnSetupEditors();
            Helpers.SetupLookupEdit(ref repCategory, typeof(ActivityCategory), 0);
            colDistance.DisplayFormat.Format = new DistanceFormatter(true);
            colTotalTime.DisplayFormat.Format = new TimeFormatter();
            // The button starts from the module's flag. If setting it raises DownChanged, the
            // module gets its own value back and does nothing.
            bmiAllProjects.Down = Module.AllProjects;
            RefreshView();
        }

        /// <summary>
        /// Shows the activities of the days selected in the calendar and marks the days of the month that have activities.
        /// </summary>
        public void RefreshView()
        {
            // The bolded range runs from the first day of the previous month to the first day of
            // the month two ahead, both days included. For a selection starting 15 Mar, that is 1
            // Feb to 1 May.
            DateTime month = new DateTime(calDays.SelectionStart.Year, calDays.SelectionStart.Month, 1);
            calDays.BoldedDates = Module.GetActivities(month.AddMonths(-1), month.AddMonths(2)).Select(x => x.Date.Date).Distinct().ToArray();
            // The selection spans at most 31 days, the calendar's MaxSelectionCount.
            grdData.DataSource = Module.GetActivities(calDays.SelectionStart, calDays.SelectionEnd);
            grvData.RefreshData();
        }

        List<Activity> SelectedActivities
        {
            // Selected row handles are turned into their objects, and rows that are not activities
            // are dropped.
            get { return grvData.GetSelectedRows().Select(x => grvData.GetRow(x) as Activity).Where(x => x != null).ToList(); }
        }

        private void calDays_DateChanged(object sender, DateRangeEventArgs e)
        {
            RefreshView();
        }

        private void grvData_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            Module.SelectActivities(SelectedActivities);
        }

        private void grvData_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Only row menus are replaced, by the main window's calendar menu. e.Point is in grid
            // coordinates and is turned into screen coordinates for the popup.
            if (e.MenuType == GridMenuType.Row)
            {
                e.Allow = false;
                Context.MainModule.View.CalendarMenu.ShowPopup(grdData.PointToScreen(e.Point));
            }
        }

        private void bmiAllProjects_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Module.AllProjects = bmiAllProjects.Down;
        }

        private void bmiRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // SelfRefresh falls into the module's default case, which calls RefreshView.
            Module.Refresh(RefreshReason.SelfRefresh);
        }
    }
}
