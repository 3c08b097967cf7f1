/*
 * Lists Activity records in a grid, either for the current project or for all projects. AssignData
 * builds the collection from the context session, filtering by the current project's Id unless
 * AllProjects is set, and binds it to the grid control; Data stays null until AssignData has run.
 * Refresh lets the base class handle the reason first, then refreshes the view except for Splits
 * and Presets.
 */
using DevExpress.Xpo;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    class OverviewListModule : DocumentModule
    {
        public OverviewListView View 
        {
            get { return base.View as OverviewListView; }
        }
        
        XPCollection<Activity> data;
        public XPCollection<Activity> Data 
        {
            get { return data; }
        }

        bool allProjects;
        public bool AllProjects 
        {
            get { return allProjects; }
            set 
            {
                // Reloads only when the value actually changes, so assigning the same value keeps
                // the existing collection.
                if (allProjects != value) 
                {
                    allProjects = value;
                    AssignData();
                }
            }
        }

        bool autoColumns = true;
        public bool AutoColumns 
        {
            get { return autoColumns; }
            set
            {
                // The grid's column auto-width is updated only when the setting changes.
                if (autoColumns != value)
                {
                    autoColumns = value;
                    View.GridView.OptionsView.ColumnAutoWidth = autoColumns;
                }
            }
        }

        public OverviewListModule()
        {
            ImageIndex = 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && data != null) 
            {
                data.Dispose();
                data = null;
            }
            base.Dispose(disposing);
        }

        protected override void CreateView()
        {
            base.View = new OverviewListView();
        }

        public void AssignData() 
        {
            DevExpress.Data.Filtering.CriteriaOperator criteria = null;

            if (!allProjects) 
            {
                // Context.CurrentProject must be set whenever AllProjects is false.
                criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("Project.Id = ?", Context.CurrentProject.Id);
            }

            data = new XPCollection<Activity>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, criteria);

            View.GridView.GridControl.DataSource = data;
        }

        public override void Refresh(RefreshReason reason)
        {
            base.Refresh(reason);

            switch (reason) 
            {
                case RefreshReason.Splits: break;
                case RefreshReason.Presets: break;
                default:
                    View.RefreshView();
                    break;
            }
        }
    }
}
