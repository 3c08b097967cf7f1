/*
 * Runs the main window's project and activity commands. It creates, opens, saves and closes
 * projects, shows modal dialogs for options, zones, regions, activities and elevation correction,
 * imports and exports track files, and opens document windows. Most commands show a dialog and
 * change data or refresh MainView only when the dialog returns OK; the refresh targets the grid,
 * the breakdown or the open documents, filtered by DocumentTypes flags. PerformClose is the shared
 * teardown (save the grid layout, close documents, reset the session), and NewProject and
 * OpenProject call it before loading a project. The constructor registers this instance in Context
 * so that session events resync the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

using TomShane.Velratec.Core;
using TomShane.Velratec.Model;
using TomShane.Velratec.Weather;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.Utils.Win;


namespace TomShane.Velratec
{
    class MainModule : BaseModule
    {
        /// <summary>
        /// Counts how many documents of each module type ShowDocument has opened. Nothing in this
        /// class decrements it, so caption suffixes keep rising after documents close.
        /// </summary>
        Dictionary<Type, int> counter = new Dictionary<Type, int>();

        public MainView View { get { return base.View as MainView; } }
        /// <summary>
        /// The setter pushes each assignment to the view, even when the same activity is assigned
        /// again.
        /// </summary>
        public Activity SelectedActivity { get { return selectedActivity; } set { selectedActivity = value; View.SetSelectedActivity(selectedActivity); } }
        /// <summary>
        /// Static, so every MainModule instance reads and writes the same split distance.
        /// </summary>
        static double splitDistance;
		/// <summary>
		/// The old value is kept so UpdateSplits runs only on a real change. Assigning 1000 twice
		/// redraws the splits once.
		/// </summary>
		public double SplitDistance { get { return splitDistance; } set { var d = MainModule.splitDistance; MainModule.splitDistance = value; if (d != value) View.UpdateSplits(); } }
        public bool RestoringLayout { get; set; }

        public MainModule()
        {
            // Registers this module globally, then resyncs controls after every session change or
            // save. The null-conditional guards the case where no view is attached.
            Context.MainModule = this;
            Context.SessionChanged += (sender, e) => View?.SyncControls();
            Context.SessionSaved += (sender, e) => View?.SyncControls();
            equipmentAlert = new EquipmentAlertWindow(View);
            challengeAlert = new ChallengeAlertWindow(View);
            recordAlert = new RecordAlertWindow(View);
        }

        EquipmentAlertWindow equipmentAlert;
        ChallengeAlertWindow challengeAlert;
        RecordAlertWindow recordAlert;
        Activity selectedActivity;
        DocumentGroup grpCalendar;
        DocumentGroup grpDefault;
        
        /// <summary>
        /// Disposes the two document groups and the three alert windows. Each field is nulled
        /// afterwards, so a repeated call skips objects already disposed. The base class is
        /// disposed last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(grpDefault != null) { grpDefault.Dispose(); grpDefault = null; }
                if(grpCalendar != null) { grpCalendar.Dispose(); grpCalendar = null; }
                if(equipmentAlert != null)
                {
                    equipmentAlert.Dispose();
                    equipmentAlert = null;
                }
                if(challengeAlert != null)
                {
                    challengeAlert.Dispose();
                    challengeAlert = null;
                }
                if(recordAlert != null)
                {
                    recordAlert.Dispose();
                    recordAlert = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The View property casts this instance back to MainView.
        /// </summary>
        protected override void CreateView() { base.View = new MainView(); }

        /// <summary>
        /// Creates a project only if ActivationKeeper allows it and the dialog returns OK.
        /// </summary>
        public void NewProject()
        {
            if (ActivationKeeper.CanCreateProject())
            {
                using (var dlg = new NewProjectView())
                {
                    if (dlg.ShowDialog(View) == DialogResult.OK)
                    {
                        // Closes the current project first, so its grid layout is saved and the
                        // session is reset before the new project is built in it.
                        PerformClose();
                        var project = new Project(Context.Session);
                        project.Name = dlg.ProjectName;
                        project.Description = dlg.ProjectDescription;
                        project.Created = DateTime.Now;
                        project.Modified = DateTime.Now;
                        Context.CurrentProject = project;
                        // The project is saved before options and zones are copied to it.
                        Context.SaveProject();

                        Context.Options.CopyOptions();
                        CopyZones(project); 

                        // Rebuilds layouts and binds the grid to the new project's activities,
                        // then records the project in the recent list and updates the controls and
                        // the caption.
                        View.SetupLayouts();
                        View.SetDataSource(View.Activities);
                        View.RecentItems.AddItem(project.Id);
                        View.SyncControls();
                        View.SetApplicationCaption();
                    }
                }
            }
        }

        /// <summary>
        /// Copies every zone that has no project into the given project as new Zone rows, then
        /// commits. If five such zones exist, the project gains five copies with the same type,
        /// number, name, bounds and color. A null project does nothing.
        /// </summary>
        void CopyZones(Project project)
        {
            if (project != null)
            {
                // The criterion selects only zones with no owning project, never zones of other
                // projects.
                var zones = new XPCollection<Zone>(Context.Session, CriteriaOperator.Parse("Project is null"), null);
                // The object initializer runs after the constructor, so this explicit Project
                // overrides any project set by default.
                foreach (var zone in zones) new Zone(Context.Session, zone.Type, zone.No, zone.Name, zone.Low, zone.High, zone.Color) { Project = project };
                Context.Session.CommitChanges();
            }
        }

        /// <summary>
        /// Lets the user pick a project and opens it by its key.
        /// </summary>
        public void OpenProject()
        {
            using (var dlg = new OpenProjectView(false))
            {
                if (dlg.ShowDialog(View) == DialogResult.OK)
                {
                    OpenProject(dlg.ProjectId);
                }
            }
        }

        /// <summary>
        /// PerformClose runs before the lookup. If no project has this key, the previous project is
        /// still closed and nothing is loaded.
        /// </summary>
        public void OpenProject(int id)
        {
            PerformClose();

            var project = Context.Session.GetObjectByKey<Project>(id);
            if (project != null)
            {
                Context.CurrentProject = project;

                View.SetupLayouts();
                View.SetDataSource(View.Activities);
                // Restores the grid layout under the same key that PerformClose saves. This
                // happens after the data source is bound.
                LayoutData.LoadState(Context.CurrentProject, "MainView.Grid.Activities", View.ActivityGrid);

                View.SyncControls();
                View.RecentItems.AddItem(id);
                View.SetApplicationCaption();

                // Runs the challenge check for the loaded project and commits any changes before
                // the projects menu is rebuilt.
                Helpers.PeformChallengeCheck();

                Context.Session.CommitChanges();

                View.SetupProjectsMenu();
            }

        }

        /// <summary>
        /// Saves only if ActivationKeeper allows it. A failed save is not caught here, but the
        /// finally block still restores the cursor.
        /// </summary>
        public void SaveProject()
        {
            if (ActivationKeeper.CanSaveProject())
            {
                try
                {
                    View.Cursor = Cursors.WaitCursor;
                    Context.SaveProject();
                    if (Context.CurrentProject != null) View.RecentItems.AddItem(Context.CurrentProject.Id);
                    // Refreshes only editor documents after the save.
                    View.RefreshDocuments(DocumentTypes.Editor, RefreshReason.Activity, true);
                }
                finally
                {
                    View.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Returns true when Context agrees to close and the project is closed. Returns false when
        /// closing is declined, and then nothing changes.
        /// </summary>
        public bool CloseProject()
        {
            if (Context.CanCloseProject(View))
            {
                PerformClose();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The grid layout is saved first, before the documents close and the data source and
        /// session are cleared. With no current project, only the teardown runs.
        /// </summary>
        void PerformClose()
        {
            if (Context.CurrentProject != null) LayoutData.SaveState(Context.CurrentProject, "MainView.Grid.Activities", View.ActivityGrid);
            View.CloseDocuments(false);
            View.Ribbon.UnMergeRibbon();
            View.SetDataSource(null);
            Context.ResetSession();
            View.SyncControls();
            View.SetApplicationCaption();
        }

        /// <summary>
        /// On OK, applies the skin mapped from the chosen theme and refreshes the view and all
        /// documents.
        /// </summary>
        public void ShowOptions()
        {
            using (var dlg = new OptionsView())
            {
                if(dlg.ShowDialog(View) == DialogResult.OK)
                {
                    View.SetSkin(Helpers.GetThemeName(Context.Options.Theme));
                    View.RefreshView();
                    View.RefreshDocuments(DocumentTypes.All, RefreshReason.Options, false);
                }
            }
        }

        /// <summary>
        /// On OK, refreshes the grid and the breakdown, and only the overview, chart and challenge
        /// documents, because these are the types the combined flags select.
        /// </summary>
        public void ShowZones()
        {
            using (var dlg = new ZonesView())
            {
                if (dlg.ShowDialog(View) == DialogResult.OK)
                {
                    View.RefreshView();
                    View.UpdateBreakdown();
                    View.RefreshDocuments(DocumentTypes.Overview | DocumentTypes.Chart | DocumentTypes.Challenge, RefreshReason.Zones, false);
                }
            }
        }

        /// <summary>
        /// Returns whether the user confirmed the regions dialog. Only overview documents are
        /// refreshed.
        /// </summary>
        public bool ShowRegions()
        {
            using (var dlg = new ActivityRegionsView())
            {
                if (dlg.ShowDialog(View) == DialogResult.OK)
                {
                    View.RefreshDocuments(DocumentTypes.Overview, RefreshReason.Activity, false);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null activity means a new one. The dialog edits in a nested unit of work, and
        /// GetParentObject fetches the matching object from the parent session before it is added
        /// to the grid and focused. If the dialog's session is not a NestedUnitOfWork, the cast
        /// throws.
        /// </summary>
        public void ShowActivity(Activity activity)
        {
            using (var dlg = new ActivityView(activity))
            {
                if (dlg.ShowDialog(View) == DialogResult.OK)
                {
                    if(activity == null)
                    {
                        activity = ((NestedUnitOfWork)dlg.Activity.Session).GetParentObject(dlg.Activity);
                        View.Activities.Add(activity);
                        View.SetFocusedActivity(activity);
                        activity.TriggerObjectChanged();
                    }
                    else
                    {
                        View.RefreshView();
                    }

                    // Checks only linked equipment whose CheckCount is above zero. With two linked
                    // items whose CheckCounts are 0 and 3, only the second item is checked.
                    foreach (var item in activity.ActivityEquipmentLinks.Select(x => x.EquipmentItem).Where(x => x.CheckCount > 0)) item.PerformCheck();

                    // Records, challenges and all documents are updated after every confirmed
                    // edit, both for new and for existing activities.
                    RecordTracker.Update(Context.Session);
                    Helpers.PeformChallengeCheck();
                    View.RefreshDocuments(DocumentTypes.All, RefreshReason.Activity, false);
                }
            }
        }

        /// <summary>
        /// These three methods forward to the alert windows created in the constructor.
        /// </summary>
        public void ShowEquipmentAlert(string caption, string text, EquipmentItem item) { equipmentAlert.Show(caption, text, item); }
        public void ShowChallengeAlert(string caption, string text, Challenge item) { challengeAlert.Show(caption, text, item); }
        public void ShowRecordAlert(string caption, string text) { recordAlert.Show(caption, text); }
        
        /// <summary>
        /// Applies a bulk update to several activities, then refreshes the grid, the breakdown and
        /// every document on OK.
        /// </summary>
        public void UpdateActivity(List<Activity> activities)
        {
            using (var dlg = new ActivityUpdateView(activities))
            {
                if(dlg.ShowDialog(View) == DialogResult.OK)
                {
                    View.RefreshView();
                    View.UpdateBreakdown();
                    View.RefreshDocuments(DocumentTypes.All, RefreshReason.Activity, false);
                }
            }
        }

        /// <summary>
        /// Lets the user choose several track files, then hands them to the import dialog. The
        /// first filter entry lists every supported extension together.
        /// </summary>
        public void ImportActivity()
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = "All Supported Files (*.gpx;*.tcx;*.fit;*.xml;*.sdf;*.ste;*.xlsx;*.sml;*.hrm)|*.gpx;*.tcx;*.fit;*.xml;*.sdf;*.ste;*.xlsx;*.sml;*.hrm|" +
                                "GPS Exchange Files (*.gpx)|*.gpx|" +
                                "Training Center Files (*.tcx)|*.tcx|" +
                                "Activity FIT Files (*.fit)|*.fit|" +
                                "Suunto Ambit Files (*.xml)|*.xml|" +
                                "Suunto SDF Files (*.sdf)|*.sdf|" +
                                "Suunto STE Files (*.ste)|*.ste|" +
                                "Suunto XLSX Files (*.xlsx)|*.xlsx|" +
                                "Suunto SML Files (*.sml)|*.sml|" +
                                "Polar HRM Files (*.hrm)|*.hrm|" +
                                "All Files (*.*)|*.*";
                dlg.Multiselect = true;

                if (dlg.ShowDialog() == DialogResult.OK && dlg.FileNames.Length > 0)
                {
                    using (var importView = new ActivityImportView())
                    {
                        // Each chosen path is wrapped in an ImportFileInfo for the import dialog.
                        importView.FileNames.AddRange(dlg.FileNames.Select(x=> new ImportFileInfo { FileName = x }).ToList());
                        importView.ShowDialog(View);
                        // Documents refresh whenever the file dialog was confirmed, whatever the
                        // import dialog returns.
                        View.RefreshDocuments(DocumentTypes.All, RefreshReason.Activity, false);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing for a null or empty list. Export errors are shown in a message box rather
        /// than thrown, and the cursor is restored in every case.
        /// </summary>
        public void ExportActivity(List<Activity> activities)
        {
            if (activities != null && activities.Count > 0)
            {
                using (var dlg = new SaveFileDialog())
                {
                    dlg.AddExtension = true;
                    dlg.CheckPathExists = true;
                    dlg.OverwritePrompt = true;
                    // The default name comes from the first activity: spaces become underscores
                    // and diacritics are removed. "Morning Ride" gives "Track_Morning_Ride.gpx".
                    dlg.FileName = "Track_" + activities[0].Name.Replace(" ", "_").RemoveDiacritics() + ".gpx";
                    dlg.Filter = "GPS Exchange Files (*.gpx)|*.gpx|" +
                                 "Training Center Files (*.tcx)|*.tcx";
                    if (dlg.ShowDialog() == DialogResult.OK && dlg.FileNames.Length > 0)
                    {
                        try
                        {
                            View.Cursor = Cursors.WaitCursor;
                            var exporter = new TrackExporter();
                            exporter.ExportTrack(dlg.FileName, activities);
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(View, Global.Messages["UnableToExportActivity"] + exc.Message, Global.Strings["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                            View.Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like ExportActivity but writes a course file and offers only the .tcx format.
        /// "Morning Ride" gives "Course_Morning_Ride.tcx".
        /// </summary>
        public void CreateCourse(List<Activity> activities)
        {
            if (activities != null && activities.Count > 0)
            {
                using (var dlg = new SaveFileDialog())
                {
                    dlg.AddExtension = true;
                    dlg.CheckPathExists = true;
                    dlg.OverwritePrompt = true;
                    dlg.FileName = "Course_" + activities[0].Name.Replace(" ", "_").RemoveDiacritics() + ".tcx";
                    dlg.Filter = "Training Center Files (*.tcx)|*.tcx";
                    if (dlg.ShowDialog() == DialogResult.OK && dlg.FileNames.Length > 0)
                    {
                        try
                        {
                            View.Cursor = Cursors.WaitCursor;
                            var exporter = new TrackExporter();
                            exporter.ExportCourse(dlg.FileName, activities);
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(View, Global.Messages["UnableToExportActivity"] + exc.Message, Global.Strings["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                            View.Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null activity is ignored. After the delete, the activity is removed from every open
        /// document whose module lists it, and the selection resyncs with the active document if
        /// that document shows activities.
        /// </summary>
        public void DeleteActivity(Activity activity)
        {
            if (activity != null)
            {
                Context.Session.Delete(activity);
                    
                foreach (var item in View.DocumentManager.View.Documents)
                    if (item.Form is IDocumentView && (item.Form as IDocumentView).Module is IActivityDocumentModule && ((item.Form as IDocumentView).Module as IActivityDocumentModule).Activities.Contains(activity))
                        ((item.Form as IDocumentView).Module as IActivityDocumentModule).RemoveActivity(activity);

                if (View.DocumentManager.View.ActiveDocument != null && View.DocumentManager.View.ActiveDocument.Form is IDocumentView && (View.DocumentManager.View.ActiveDocument.Form as IDocumentView).Module is IActivityDocumentModule)
                    View.SyncSelection((View.DocumentManager.View.ActiveDocument.Form as IDocumentView).Module as IActivityDocumentModule);
            }
        }

        public void ShowElevationCorrection(Activity activity)
        {
            using (var dlg = new ElevationCorrectionView(activity))
            {
                if (dlg.ShowDialog(View) == DialogResult.OK)
                {
                    View.RefreshView();
                    View.UpdateBreakdown();
                    View.RefreshDocuments(DocumentTypes.All, RefreshReason.Activity, false);
                }
            }
        }

        public void ShowAbout()
        {
            AboutBox.Show();
        }

        /// <summary>
        /// Opens a module as a document with updates batched between BeginUpdate and EndUpdate. The
        /// per-type count is raised before Show, so with assignCaption the second chart titled
        /// "Chart" becomes "Chart:2".
        /// </summary>
        public void ShowDocument(IDocumentModule module, bool assignCaption)
        {
            View.DocumentManager.BeginUpdate();
            Type type = module.GetType();
            if (!counter.ContainsKey(type)) counter.Add(type, 0);
            counter[type]++;
            module.Show(View);
            if (assignCaption) module.View.Text = string.Format("{0}:{1}", module.View.Text, counter[type]);
            // Finds the document that hosts the module's form so its image index and
            // back-reference can be set. If no document matches, the module is still activated.
            var document = View.DocumentManager.View.Documents.FirstOrDefault(x => x.Form == module.View);
            if (document != null)
            {
                document.ImageIndex = module.ImageIndex;
                module.Document = document;
            }
            View.DocumentManager.View.ActivateDocument(module.View as Control);
            View.DocumentManager.EndUpdate();
        }

        /// <summary>
        /// The caption is refreshed whatever the dialog returns.
        /// </summary>
        public void ShowProjectProperties()
        {
            using (var dlg = new ProjectPropertiesView())
            {
                dlg.ShowDialog(View);
                View.SetApplicationCaption();
            }
        }

        public void ActivateProduct()
        {
            using (var dlg = new ActivationView())
            {
                dlg.ShowDialog();
            }
        }

        public void ShowHelp()
        {
            Help.ShowHelp(View, Constants.HelpFile);
        }
    }
}
