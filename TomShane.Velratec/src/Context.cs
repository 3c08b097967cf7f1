/*
 * Holds the application's single XPO UnitOfWork and the open Project, plus shared UI references
 * and options. The static constructor refuses to run before the datafile is initialized, unless in
 * the designer, and then creates the session. Session events drive a dirty flag. The first tracked
 * change to an object pending save or delete sets projectChanged and raises SessionChanged once. A
 * later save clears it and raises SessionSaved. CanCloseProject uses that flag to prompt the user
 * and saves only when ActivationKeeper.CanSaveProject passes.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Helpers;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    static class Context
    {
        private static UnitOfWork session = null;
        private static Project currentProject = null;
        private static bool projectChanged = false;
        private static IDXMenuManager menuManager = null;
        private static Options options = new Options();
        private static MainModule mainModule;
        private static bool firstRun = false;
        private static bool resetLayout = false;

        public static UnitOfWork Session
        {
            get { return session; }
        }

        public static bool ProjectChanged { get { return projectChanged; } }

        public static IDXMenuManager MenuManager
        {
            get { return menuManager; }
            set { menuManager = value; }
        }

        public static Options Options
        {
            get { return options; }
        }

        public static MainModule MainModule
        {
            get { return mainModule; }
            set { mainModule = value; }
        }

        public static bool FirstRun
        {
            get { return firstRun; }
            set { firstRun = value; }
        }

        public static bool ResetLayout
        {
            get { return resetLayout; }
            set { resetLayout = value; }
        }

        public static Project CurrentProject
        {
            get { return currentProject; }
            set { currentProject = value; }
        }

        public static event EventHandler SessionChanged;
        public static event EventHandler SessionSaved;

        static Context()
        {
            Init();
        }

        static void Init()
        {
            if (!Helpers.InDesigner() && !Datafile.Initialized)
            {
                // Thrown from the static constructor, so the first use of any Context member fails
                // with a TypeInitializationException wrapping it.
                throw new Exception("Unable to access data layer before datafile initialization.");
            }
            
            ResetSession();
        }

        /// <summary>
        /// Objects loaded from the previous session belong to a disposed session, which is why the
        /// current project and the dirty flag are cleared along with it.
        /// </summary>
        public static void ResetSession()
        {
            if (session != null)
            {
                session.Dispose();
                GC.Collect();
            }

            session = new UnitOfWork();
            projectChanged = false;
            currentProject = null;
            session.ObjectChanged += ObjectChanged;
            session.ObjectsSaved += ObjectsSaved;
        }

        static void ObjectsSaved(object sender, ObjectsManipulationEventArgs e)
        {
            // SessionSaved fires only if a change had been flagged; with no subscriber the flag is
            // left set.
            if (SessionSaved != null && projectChanged)
            {
                projectChanged = false;
                SessionSaved(null, new EventArgs());
            }
        }

        static void ObjectChanged(object sender, ObjectChangeEventArgs e)
        {
            // Once projectChanged is set, further changes raise nothing until a save clears it;
            // without a SessionChanged subscriber nothing is flagged at all.
            if (SessionChanged != null && e.Object != null && !projectChanged && e.Session.TrackingChanges)
            {
                if (e.Reason == ObjectChangeReason.ObjectChange || e.Reason == ObjectChangeReason.CollectionChanged || e.Reason == ObjectChangeReason.PropertyChanged)
                {
                    // Only objects the unit of work will actually write or delete count, so a
                    // change that leaves nothing pending does not mark the project dirty.
                    if (session.IsObjectToSave(e.Object) || session.IsObjectToDelete(e.Object))
                    {
                        projectChanged = true;
                        SessionChanged(null, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Marks the project dirty and raises SessionChanged without any session event, under the
        /// same once-until-saved rule.
        /// </summary>
        public static void TriggerObjectChanged()
        {
            if (SessionChanged != null && !projectChanged)
            {
                projectChanged = true;
                SessionChanged(null, new EventArgs());
            }
        }

        /// <summary>
        /// Requires an open project; Modified is set before the commit so it is saved in the same
        /// commit, after which ObjectsSaved clears the dirty flag.
        /// </summary>
        public static void SaveProject()
        {
            CurrentProject.Modified = DateTime.Now;
            session.CommitChanges();
        }

        /// <summary>
        /// InTransaction also finds unsaved projects in the session. Example: an empty name, or one
        /// already used, returns false.
        /// </summary>
        public static bool CanCreateProject(string name)
        {
            return Session.FindObject<Project>(PersistentCriteriaEvaluationBehavior.InTransaction,
                new BinaryOperator("Name", name))
                == null && name.Length > 0;
        }

        /// <summary>
        /// Returns true when closing may go ahead: no project, no changes, Yes with a successful
        /// save, or No, which leaves the unsaved changes in the session untouched. Cancel, or
        /// failing the free-version limits, returns false.
        /// </summary>
        public static bool CanCloseProject(Form owner)
        {
            if (CurrentProject != null && projectChanged)
            {
                DialogResult result = XtraMessageBox.Show(owner,
                    Global.Messages["ProjectChanged"],
                    Global.Strings["Confirmation"], MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    if (ActivationKeeper.CanSaveProject())
                    {
                        Context.SaveProject();
                        return true;
                    }
                    else
                        return false;
                }
                else if (result == System.Windows.Forms.DialogResult.No)
                {
                    return true;
                }
                else if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return false;
                }
            }

            return true;
        }

        public static void DeleteProject(Project project)
        {
            if (project != null)
            {
                // Deletes and commits at once in the project's own session, which may be a
                // different unit of work from Context.Session.
                project.Session.Delete(project);
                (project.Session as UnitOfWork).CommitChanges();
            }
        }

        /// <summary>
        /// Reloads the open project by Id into the given session so the caller gets an instance
        /// owned by that session; null when no project is open.
        /// </summary>
        public static Project GetCurrentProject(Session session)
        {
            return CurrentProject == null ? null : session.GetObjectByKey<Project>(CurrentProject.Id);
        }
    }
}
