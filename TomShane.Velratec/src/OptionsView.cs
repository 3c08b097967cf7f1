/*
 * Runs the options dialog and defines the activity category enumeration. The constructor builds
 * seven option pages up front, and the navigation bar's SelectedLinkChanged handler maps each
 * clicked item to one of them. ShowPage hosts that page inside grpFrame, hiding the previous one.
 * Closing with OK or pressing Apply copies the maintenance page's values into ConfigFile, then
 * saves both Context.Options and ConfigFile. Closing any other way cancels pending changes in
 * both. ActivityCategory gives each activity a fixed numeric code, a group and a lookup key.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraNavBar.ViewInfo;
using TomShane.Velratec.Core;

namespace TomShane.Velratec
{
    internal partial class OptionsView : DialogView
    {
        /// <summary>
        /// Null until the first ShowPage call. After that it is the page shown in grpFrame, which
        /// ShowPage hides before showing a new one.
        /// </summary>
        private BasePage currentPage;
        /// <summary>
        /// Each page is created once in the constructor and reused on every visit. Dispose disposes
        /// each page and sets its field to null.
        /// </summary>
        private OptionsEnvironmentPage pageEnvironment;
        private OptionsUnitsPage pageUnits;
        private OptionsPersonalPage pagePersonal;
        private OptionsImportPage pageImport;
        private OptionsMaintenancePage pageMaintenance;
        private OptionsDefaultsPage pageDefaults;
        private OptionsProcessingPage pageProcessing;

        /// <summary>
        /// InitializeComponent must run first, because the constructor uses the designer's nbcMain
        /// and link items.
        /// </summary>
        public OptionsView()
        {
            InitializeComponent();

            // create the pages
            this.pageEnvironment = new OptionsEnvironmentPage();
            // All pages must exist before the default link is selected below. Selection goes
            // through nbcMain_SelectedLinkChanged into ShowPage, which sets page.Parent, so a null
            // page there would throw.
            this.pageUnits = new OptionsUnitsPage();
            // This is the only page built with an argument, the current Context.Session.
            this.pagePersonal = new OptionsPersonalPage(Context.Session);
            this.pageImport = new OptionsImportPage();
            this.pageMaintenance = new OptionsMaintenancePage();
            this.pageDefaults = new OptionsDefaultsPage();
            this.pageProcessing = new OptionsProcessingPage();

            // attach an event to the navigation bar cursor, so that it doesn't draw in the hot-tracking cursor
            this.nbcMain.CursorChanged += delegate {
                    // The navigation bar would otherwise show a hand cursor over its hot-tracked
                    // links. Whenever that happens, the cursor is put back to the arrow, matching
                    // the HotTrackedItemCursor setting in the designer.
                    if (Cursor.Current == Cursors.Hand)
                        this.nbcMain.SetCursor(Cursors.Arrow);
            };

            // set the default link
            this.nbcMain.SelectedLink = lnkEnvironment.Links[0];
        }

        /// <summary>
        /// The designer fills every caption with "-", so the real texts shown to the user come only
        /// from these Strings lookups.
        /// </summary>
        protected override void OnLocalizeStrings()
        {
            base.OnLocalizeStrings();

            // view strings
            Text = Strings["View.Title"];
            // Caption and Description belong to DialogView, the base class, and are set here
            // alongside the form's Text.
            Caption = Strings["View.Caption"];
            Description = Strings["View.Description"];

            // nagivator bar groups
            nbgGeneral.Caption = Strings["NavGroup.General"];
            // Each group and item gets its caption by key. The Processing item reads the
            // "NavItem.Calculation" key.
            nbgProject.Caption = Strings["NavGroup.Project"];

            // navigator bar items
            lnkProcessing.Caption = Strings["NavItem.Calculation"];
            lnkDefaults.Caption = Strings["NavItem.Defaults"];
            lnkEnvironment.Caption = Strings["NavItem.Environment"];
            lnkImport.Caption = Strings["NavItem.Import"];
            lnkMaintenance.Caption = Strings["NavItem.Maintenance"];
            lnkPersonal.Caption = Strings["NavItem.Personal"];
            lnkUnits.Caption = Strings["NavItem.Units"];
        }

        /// <summary>
        /// Choosing the page that is already current does nothing, not even a caption update. Pages
        /// are hidden rather than removed, so once shown a page stays a child of grpFrame, and
        /// later visits only toggle Visible.
        /// </summary>
        private void ShowPage(BasePage page)
        {
            if (currentPage != page)
            {
                if (currentPage != null)
                    currentPage.Visible = false;

                // move this page in
                page.Parent = this.grpFrame;
                // Fill docking makes the page take up the whole group frame, whatever its size.
                page.Dock = DockStyle.Fill;
                page.Visible = true;

                // set caption
                this.grpFrame.Text = this.nbcMain.SelectedLink.Caption;

                // save this page
                this.currentPage = page;
            }
        }

        /// <summary>
        /// Any item not listed below falls through and leaves the current page as it is.
        /// </summary>
        private void nbcMain_SelectedLinkChanged(object sender, NavBarSelectedLinkChangedEventArgs e)
        {
            if (e.Link.Item == lnkEnvironment)
            {
                ShowPage(this.pageEnvironment);
            }
            else if (e.Link.Item == lnkUnits)
            {
                ShowPage(this.pageUnits);
            }
            else if (e.Link.Item == lnkPersonal)
            {
                ShowPage(this.pagePersonal);
                // The Personal page is refreshed on every selection, after ShowPage, so its
                // contents are re-read each time the user visits it.
                this.pagePersonal.Refresh();
            }
            else if (e.Link.Item == lnkImport)
            {
                ShowPage(this.pageImport);
            }
            else if (e.Link.Item == lnkMaintenance)
            {
                ShowPage(this.pageMaintenance);
            }
            else if (e.Link.Item == lnkDefaults)
            {
                ShowPage(this.pageDefaults);
            }
            else if (e.Link.Item == lnkProcessing)
            {
                ShowPage(this.pageProcessing);
                // The Processing page is also refreshed on every visit, in the same order as the
                // Personal page.
                this.pageProcessing.Refresh();
            }
        }

        /// <summary>
        /// The base close handling runs first. Only a result of OK applies the changes. Any other
        /// result cancels pending edits in both Context.Options and ConfigFile, including None when
        /// the window is closed without a button.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (DialogResult == DialogResult.OK)
            {
                ApplyChanges();
            }
            else
            {
                // cancel any changes
                Context.Options.CancelChanges();
                // Both stores are cancelled, since ApplyChanges writes to both.
                ConfigFile.CancelChanges();
            }
        }

        /// <summary>
        /// Apply runs the same steps as OK but leaves the dialog open, so the user can keep
        /// editing.
        /// </summary>
        protected override void OnApplyButtonClick()
        {
            ApplyChanges();
        }

        /// <summary>
        /// The maintenance values must reach ConfigFile before the saves below, or they would not
        /// be written.
        /// </summary>
        private void ApplyChanges()
        {
            // validate maintenance settings
            if (this.pageMaintenance != null)
            {
                // An empty or null path keeps the value ConfigFile already has, rather than
                // clearing it. For example, an empty BackupPath leaves the old backup location in
                // place.
                if (!string.IsNullOrEmpty(this.pageMaintenance.DatafilePath))
                    ConfigFile.DatafilePath = this.pageMaintenance.DatafilePath;
                if (!string.IsNullOrEmpty(this.pageMaintenance.BackupPath))
                    ConfigFile.BackupPath = this.pageMaintenance.BackupPath;
                // PerformBackup has no empty state, so it is always copied.
                ConfigFile.PerformBackup = this.pageMaintenance.PerformBackup;
            }

            // save changes
            Context.Options.SaveChanges();
            ConfigFile.SaveChanges();
        }
    }

    /// <summary>
    /// Each member's number is explicit and the numbers are not in member order. Reordering members
    /// does not change any value, but changing a number changes what that category converts to.
    /// Each member carries its group and its lookup key as attributes.
    /// </summary>
    enum ActivityCategory
    {
        /// <summary>
        /// The None, Multiple and Other categories all belong to the None group. Multiple and Other
        /// take 254 and 255, apart from the low codes used by the rest.
        /// </summary>
        [ActivityCategoryGroup(ActivityCategoryGroup.None)]
        [LookupValue("ActivityCategory.None")]
        None = 0,
        [ActivityCategoryGroup(ActivityCategoryGroup.None)]
        [LookupValue("ActivityCategory.Multiple")]
        Multiple = 254,
        [ActivityCategoryGroup(ActivityCategoryGroup.None)]
        [LookupValue("ActivityCategory.Other")]
        Other = 255,
        /// <summary>
        /// The Walking group is made up of Walking, Hiking and SpeedWalking.
        /// </summary>
        [ActivityCategoryGroup(ActivityCategoryGroup.Walking)]
        [LookupValue("ActivityCategory.Walking")]
        Walking = 1,
        [ActivityCategoryGroup(ActivityCategoryGroup.Walking)]
        [LookupValue("ActivityCategory.Hiking")]
        Hiking = 2,
        [ActivityCategoryGroup(ActivityCategoryGroup.Walking)]
        [LookupValue("ActivityCategory.SpeedWalking")]
        SpeedWalking = 37,
        /// <summary>
        /// The running categories share the Running group. Their codes run from 25 to 28, apart
        /// from plain Running at 4.
        /// </summary>
        [ActivityCategoryGroup(ActivityCategoryGroup.Running)]
        [LookupValue("ActivityCategory.Running")]
        Running = 4,
        [ActivityCategoryGroup(ActivityCategoryGroup.Running)]
        [LookupValue("ActivityCategory.StreetRunning")]
        StreetRunning = 25,
        [ActivityCategoryGroup(ActivityCategoryGroup.Running)]
        [LookupValue("ActivityCategory.TrackRunning")]
        TrackRunning = 26,
        [ActivityCategoryGroup(ActivityCategoryGroup.Running)]
        [LookupValue("ActivityCategory.TrailRunning")]
        TrailRunning = 27,
        [ActivityCategoryGroup(ActivityCategoryGroup.Running)]
        [LookupValue("ActivityCategory.TreadmillRunning")]
        TreadmillRunning = 28,
        /// <summary>
        /// The cycling categories sit in the Cycling group, with MountainBiking at 9 coming before
        /// Cycling at 10 by code.
        /// </summary>
        [ActivityCategoryGroup(ActivityCategoryGroup.Cycling)]
        [LookupValue("ActivityCategory.Cycling")]
        Cycling = 10,
        [ActivityCategoryGroup(ActivityCategoryGroup.Cycling)]
        [LookupValue("ActivityCategory.MountainBiking")]
        MountainBiking = 9,
        [ActivityCategoryGroup(ActivityCategoryGroup.Cycling)]
        [LookupValue("ActivityCategory.IndoorCycling")]
        IndoorCycling = 17,
        [ActivityCategoryGroup(ActivityCategoryGroup.Cycling)]
        [LookupValue("ActivityCategory.Cyclocross")]
        Cyclocross = 29,
        [ActivityCategoryGroup(ActivityCategoryGroup.Cycling)]
        [LookupValue("ActivityCategory.DownhillBiking")]
        DownhillBiking = 30,
        [ActivityCategoryGroup(ActivityCategoryGroup.Cycling)]
        [LookupValue("ActivityCategory.RoadCycling")]
        RoadCycling = 31,
        [ActivityCategoryGroup(ActivityCategoryGroup.Cycling)]
        [LookupValue("ActivityCategory.TrackCycling")]
        TrackCycling = 32,
        [ActivityCategoryGroup(ActivityCategoryGroup.Cycling)]
        [LookupValue("ActivityCategory.RecumbentCycling")]
        RecumbentCycling = 33,
        /// <summary>
        /// The Skiing group includes Snowboarding as well as the skiing kinds.
        /// </summary>
        [ActivityCategoryGroup(ActivityCategoryGroup.Skiing)]
        [LookupValue("ActivityCategory.Skiing")]
        Skiing = 42,
        [ActivityCategoryGroup(ActivityCategoryGroup.Skiing)]
        [LookupValue("ActivityCategory.AlpineSkiing")]
        AlpineSkiing = 7,
        [ActivityCategoryGroup(ActivityCategoryGroup.Skiing)]
        [LookupValue("ActivityCategory.CrossCountrySkiing")]
        CrossCountrySkiing = 18,
        [ActivityCategoryGroup(ActivityCategoryGroup.Skiing)]
        [LookupValue("ActivityCategory.Snowboarding")]
        Snowboarding = 36,
        /// <summary>
        /// The Swimming group has three members with codes 43, 24 and 3.
        /// </summary>
        [ActivityCategoryGroup(ActivityCategoryGroup.Swimming)]
        [LookupValue("ActivityCategory.Swimming")]
        Swimming = 43,
        [ActivityCategoryGroup(ActivityCategoryGroup.Swimming)]
        [LookupValue("ActivityCategory.OpenWaterSwimming")]
        OpenWaterSwimming = 24,
        [ActivityCategoryGroup(ActivityCategoryGroup.Swimming)]
        [LookupValue("ActivityCategory.PoolSwimming")]
        PoolSwimming = 3,
        /// <summary>
        /// The Fitness group covers circuit and weight training, elliptical trainers and stair
        /// climbing.
        /// </summary>
        [ActivityCategoryGroup(ActivityCategoryGroup.Fitness)]
        [LookupValue("ActivityCategory.CircuitTraining")]
        CircuitTraining = 20,
        [ActivityCategoryGroup(ActivityCategoryGroup.Fitness)]
        [LookupValue("ActivityCategory.WeightTraining")]
        WeightTraining = 21,
        [ActivityCategoryGroup(ActivityCategoryGroup.Fitness)]
        [LookupValue("ActivityCategory.EllipticalTrainer")]
        EllipticalTrainer = 34,
        [ActivityCategoryGroup(ActivityCategoryGroup.Fitness)]
        [LookupValue("ActivityCategory.StairClimbing")]
        StairClimbing = 35,
        /// <summary>
        /// The transition categories form their own group. The member names and lookup keys are
        /// used as they stand.
        /// </summary>
        [ActivityCategoryGroup(ActivityCategoryGroup.Transition)]
        [LookupValue("ActivityCategory.SwimToBikeTransition")]
        SwimToBikeTransition = 38,
        [ActivityCategoryGroup(ActivityCategoryGroup.Transition)]
        [LookupValue("ActivityCategory.BikeToRunTransition")]
        BikeToRuneTransition = 39,
        [ActivityCategoryGroup(ActivityCategoryGroup.Transition)]
        [LookupValue("ActivityCategory.RunToBikeTransition")]
        RunToBikeTransition = 40,
        /// <summary>
        /// Every category from here to the end falls in the Other group.
        /// </summary>
        [ActivityCategoryGroup(ActivityCategoryGroup.Other)]
        [LookupValue("ActivityCategory.BallSports")]
        BallSports = 23, 
        [ActivityCategoryGroup(ActivityCategoryGroup.Other)]
        [LookupValue("ActivityCategory.Motorcycling")]
        Motorcycling = 11,
        [ActivityCategoryGroup(ActivityCategoryGroup.Other)]
        [LookupValue("ActivityCategory.Climbing")]
        Climbing = 16,
        [ActivityCategoryGroup(ActivityCategoryGroup.Other)]
        [LookupValue("ActivityCategory.Driving")]
        Driving = 12,
        [ActivityCategoryGroup(ActivityCategoryGroup.Other)]
        [LookupValue("ActivityCategory.Flying")]
        Flying = 14,
        [ActivityCategoryGroup(ActivityCategoryGroup.Other)]
        [LookupValue("ActivityCategory.InlineSkating")]
        InlineSkating = 19,
        [ActivityCategoryGroup(ActivityCategoryGroup.Other)]
        [LookupValue("ActivityCategory.Rowing")]
        Rowing = 8,
        [ActivityCategoryGroup(ActivityCategoryGroup.Other)]
        [LookupValue("ActivityCategory.Sailing")]
        Sailing = 13,
        [ActivityCategoryGroup(ActivityCategoryGroup.Other)]
        [LookupValue("ActivityCategory.Scootering")]
        Scootering = 6,
        [ActivityCategoryGroup(ActivityCategoryGroup.Other)]
        [LookupValue("ActivityCategory.Skating")]
        Skating = 5,
        [ActivityCategoryGroup(ActivityCategoryGroup.Other)]
        [LookupValue("ActivityCategory.Stretching")]
        Stretching = 22,
        [ActivityCategoryGroup(ActivityCategoryGroup.Other)]
        [LookupValue("ActivityCategory.Workout")]
        Workout = 15,
        /// <summary>
        /// Golf takes code 41, the highest below 254 apart from Skiing at 42 and Swimming at 43.
        /// </summary>
        [ActivityCategoryGroup(ActivityCategoryGroup.Other)]
        [LookupValue("ActivityCategory.Golf")]
        Golf = 41,
    }

}
