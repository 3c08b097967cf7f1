/*
 * Keeps the calendar's all-projects flag in step with the main window's, loads activities for a
 * day range from the shared session, and passes the grid's selection on as SelectionChanged. The
 * flag is read from the main view when the module is made, and it follows that view's
 * AllProjectsChanged until Dispose. Each change is raised again and refreshes CalendarView.
 * GetActivities reads the flag and the current project to pick its criteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    /// <summary>
    /// The calendar: the activities of the current project (or of all projects) by day. It tells the main
    /// window when its activities are selected and when it switches to all projects.
    /// </summary>
    class CalendarModule : DocumentModule
    {
        bool allProjects;

        public event EventHandler<AllProjectsChangedEventArgs> AllProjectsChanged;
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public CalendarView View
        {
            get { return base.View as CalendarView; }
        }

        public bool AllProjects
        {
            get { return allProjects; }
            set
            {
                // An unchanged value raises nothing and skips the refresh, so an echo of the same
                // state from the main view stops here.
                if (allProjects != value)
                {
                    allProjects = value;
                    if (AllProjectsChanged != null)
                        AllProjectsChanged(this, new AllProjectsChangedEventArgs(value));
                    View.RefreshView();
                }
            }
        }

        public CalendarModule()
        {
            ImageIndex = 2;
            // Without a main view the flag starts false and does not follow any other view.
            if (Context.MainModule != null && Context.MainModule.View != null)
            {
                allProjects = Context.MainModule.View.AllProjects;
                Context.MainModule.View.AllProjectsChanged += MainView_AllProjectsChanged;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks from the main view so that its later switches no longer reach a disposed
            // module.
            if (disposing && Context.MainModule != null && Context.MainModule.View != null)
                Context.MainModule.View.AllProjectsChanged -= MainView_AllProjectsChanged;
            base.Dispose(disposing);
        }

        protected override void CreateView()
        {
            base.View = new CalendarView();
        }

        void MainView_AllProjectsChanged(object sender, AllProjectsChangedEventArgs e)
        {
            AllProjects = e.State;
        }

        /// <summary>
        /// The activities from the day of <paramref name="from"/> to the day of <paramref name="to"/>, by date.
        /// </summary>
        public List<Activity> GetActivities(DateTime from, DateTime to)
        {
            CriteriaOperator criteria = null;

            // A null criteria loads every activity. This happens for all projects, and also when
            // no project is current.
            if (!allProjects && Context.CurrentProject != null)
                criteria = CriteriaOperator.Parse("Project.Id = ?", Context.CurrentProject.Id);

            // InTransaction lets the criteria see changes made in the session but not yet
            // committed.
            using (XPCollection<Activity> data = new XPCollection<Activity>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, criteria))
            {
                // Days are compared by date only. A range from 3 Mar 18:00 to 5 Mar 00:00 still
                // gives every activity of 3, 4 and 5 Mar, ordered by full date and time.
                return data.Where(x => x.Date.Date >= from.Date && x.Date.Date <= to.Date).OrderBy(x => x.Date).ToList();
            }
        }

        public void SelectActivities(List<Activity> activities)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, new SelectionChangedEventArgs(activities));
        }

        public override void Refresh(RefreshReason reason)
        {
            base.Refresh(reason);

            // Split, preset and zone changes leave the calendar as it is. Any other reason,
            // SelfRefresh included, reloads it.
            switch (reason)
            {
                case RefreshReason.Splits: break;
                case RefreshReason.Presets: break;
                case RefreshReason.Zones: break;
                default:
                    View.RefreshView();
                    break;
            }
        }
    }
}
