/*
 * Shows challenges in the view's grid. Unless AllProjects is set, the list is limited to the
 * current project's challenges plus those with no project. AssignData builds a new XPO collection
 * over Context.Session and binds it to the grid. Changing AllProjects triggers this rebuild, and
 * so does every refresh except split, preset and zone refreshes.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    class ChallengesModule : DocumentModule
    {
        XPCollection<Challenge> data;
        bool allProjects;

        public ChallengesView View
        {
            get { return base.View as ChallengesView; }
        }

        public XPCollection<Challenge> Data
        {
            get { return data; }
        }

        /// <summary>
        /// Whether the challenges of every project are shown, or only those of the current project and those of no project.
        /// </summary>
        public bool AllProjects
        {
            get { return allProjects; }
            set
            {
                // Rebuilds only on a real change, so assigning the same value runs no new query.
                if (allProjects != value)
                {
                    allProjects = value;
                    AssignData();
                }
            }
        }

        public ChallengesModule()
        {
            ImageIndex = 3;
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
            base.View = new ChallengesView();
        }

        public void AssignData()
        {
            CriteriaOperator criteria = null;

            // With no current project the criteria stay null and every challenge is listed, even
            // when AllProjects is false.
            if (!allProjects && Context.CurrentProject != null)
            {
                criteria = CriteriaOperator.Parse("Project is null or Project.Id = ?", Context.CurrentProject.Id);
            }

            // InTransaction evaluates the criteria against the session's uncommitted changes as
            // well, so challenges added or edited in Context.Session appear before they are saved.
            data = new XPCollection<Challenge>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, criteria);

            View.Grid.DataSource = data;
        }

        public override void Refresh(RefreshReason reason)
        {
            base.Refresh(reason);

            // Splits, Presets and Zones refreshes still reach base.Refresh but leave the challenge
            // list and view untouched.
            switch (reason)
            {
                case RefreshReason.Splits: break;
                case RefreshReason.Presets: break;
                case RefreshReason.Zones: break;
                default:
                    AssignData();
                    // Runs after AssignData so the view redraws against the newly bound
                    // collection.
                    View.RefreshView();
                    break;
            }
        }
    }
}
