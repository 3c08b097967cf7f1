/*
 * Builds the main ribbon window, in the part of the class that holds its controls, its public
 * surface and its setup and teardown. Other code reaches the activity grid, the selection panel
 * and grid, the document manager, the calendar menu and the focused activity through the
 * properties here. The Activities property picks the data the activity grid shows. In per-project
 * mode that is the current project's own collection, and in all-projects mode it is a collection
 * the form builds, caches and owns. Changing AllProjects rebinds the grid, resyncs the selection
 * and then raises AllProjectsChanged. Context.Options and Context.Session must be usable before
 * the form is built, because field initializers and the constructor read them.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using TomShane.Velratec.Model;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using DevExpress.XtraRichEdit;
using DevExpress.Charts.Native;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraVerticalGrid.Helpers;

namespace TomShane.Velratec
{
	internal partial class MainView : RibbonForm, IView
	{
		/// <summary>
		/// Set only through the Module property, whose 'as' cast stores null for any IModule that
		/// is not a MainModule.
		/// </summary>
		private MainModule module;
		private RecentItemList recentItems;
		private DevExpress.XtraGrid.GridSummaryItem sumDistance;
		private DevExpress.XtraGrid.GridSummaryItem sumTime;
		private DevExpress.XtraGrid.GridSummaryItem sumCount;
		/// <summary>
		/// Chooses what the Activities getter returns: false gives the current project's
		/// collection, true gives the cached all-projects collection.
		/// </summary>
		private bool allProjects;
		/// <summary>
		/// Cached all-projects collection, built lazily by the Activities getter and owned by this
		/// form. It is disposed here when Context.Session changes and again in Dispose.
		/// </summary>
		private DevExpress.Xpo.XPCollection<TomShane.Velratec.Model.Activity> activities;
		private int tmpCount;
		private int hrCount;
		private int cadCount;
		private int powCount;

		/// <summary>
		/// Designer container for non-visual components; Dispose releases it after the cached
		/// activities collection.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.LookAndFeel.DefaultLookAndFeel dlfMain;
		private DevExpress.XtraBars.Ribbon.RibbonControl rbcMain;
		private DevExpress.XtraBars.Ribbon.RibbonPage rbpHome;
		private DevExpress.XtraBars.Ribbon.RibbonStatusBar stbMain;
		private DevExpress.XtraBars.Docking.DockManager dckManager;
		private DevExpress.XtraNavBar.NavBarControl nbcNavigation;
		private DevExpress.XtraNavBar.NavBarGroup nbgActivities;
		private DevExpress.XtraBars.Docking.DockPanel dckProperties;
		private DevExpress.XtraBars.Docking.ControlContainer cntProperties;
		private DevExpress.XtraBars.Docking.DockPanel dckSplits;
		private DevExpress.XtraBars.Docking.ControlContainer cntSplits;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer nbtActivities;
		private GridControlEx grdActivities;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgHomeProject;
		private DevExpress.XtraEditors.PanelControl pnlProperties;
		private DevExpress.XtraBars.Ribbon.RibbonPage rbpTools;
		private PropertyList ctrlProperties;
		private DevExpress.Utils.ImageCollection imcSmall;
		private DevExpress.Utils.ImageCollection imcLarge;
		private DevExpress.Utils.ImageCollection imcTabs;
		private DevExpress.XtraBars.BarButtonItem bmiHomeNew;
		private DevExpress.XtraBars.BarButtonItem bmiHomeOpen;
		private DevExpress.XtraBars.BarButtonItem bmiHomeSave;
		private DevExpress.XtraBars.BarButtonItem bmiHomeClose;
		private DevExpress.XtraBars.BarButtonItem bmiToolsOptions;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgTools;
		private DevExpress.XtraBars.Ribbon.RibbonPage rbpActivity;
		private DevExpress.XtraBars.BarButtonItem bmiActivityNew;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgActivity;
		private DevExpress.XtraBars.BarButtonItem bmiToolsZones;
		private DevExpress.XtraBars.BarButtonItem bmiActivityProperties;
		private DevExpress.XtraBars.BarButtonItem bmiActivityDelete;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repActivityColor;
		private DevExpress.XtraBars.BarButtonItem bmiActivityImport;
		private DevExpress.XtraBars.PopupMenu mnuActivityImport;
		private DevExpress.XtraBars.BarButtonItem bmiActivityImportFiles;
		private GridControlEx grdSplits;
		private GridViewEx grvSplits;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsSplit;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsTime;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsMovingTime;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsDistance;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsSpeed;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsMovingSpeed;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsMaxSpeed;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsElevationGain;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsElevationLoss;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsHeartRate;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsMaxHeartRate;
		private DevExpress.XtraBars.BarSubItem bmiHomePanels;
		private DevExpress.XtraBars.BarCheckItem bmiLayoutNavigation;
		private DevExpress.XtraBars.BarCheckItem bmiLayoutStatusBar;
		private DevExpress.XtraBars.BarCheckItem bmiLayoutProperties;
		private DevExpress.XtraBars.BarCheckItem bmiLayoutSplits;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgHomeDesktop;
		private DevExpress.XtraBars.BarMdiChildrenListItem bmiHomeWindows;
		private DevExpress.XtraBars.Docking2010.DocumentManager docManager;
		private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView docView;
		private DevExpress.XtraBars.BarAndDockingController badManager;
		private DevExpress.XtraBars.Docking.DockPanel dckNavigation;
		private DevExpress.XtraBars.Docking.ControlContainer cntNavigation;
		private DevExpress.XtraBars.Docking.DockPanel dckBreakdown;
		private DevExpress.XtraBars.Docking.ControlContainer cntBreakdown;
		private DevExpress.XtraBars.BarCheckItem bmiLayoutBreakdown;
		private GridControlEx grdBreakdown;
		private GridViewEx grvBreakdown;
		private DevExpress.XtraGrid.Columns.GridColumn colBreakdownZoneType;
		private DevExpress.XtraGrid.Columns.GridColumn colBreakdownZone;
		private DevExpress.XtraGrid.Columns.GridColumn colBreakdownLow;
		private DevExpress.XtraGrid.Columns.GridColumn colBreakdownHigh;
		private DevExpress.XtraGrid.Columns.GridColumn colBreakdownMinimum;
		private DevExpress.XtraGrid.Columns.GridColumn colBreakdownMaximum;
		private DevExpress.XtraGrid.Columns.GridColumn colBreakdownAverage;
		private DevExpress.XtraGrid.Columns.GridColumn colBreakdownDistance;
		private DevExpress.XtraGrid.Columns.GridColumn colBreakdownTime;
		private DevExpress.XtraGrid.Columns.GridColumn colBreakdownZoneName;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repActivityCategory;
		private DevExpress.XtraBars.BarButtonItem bmiHomeOverview;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgHomeView;
		private DevExpress.XtraBars.BarButtonItem bmiHomeProperties;
		private DevExpress.XtraBars.BarSubItem bmiHomeLayout;
		private DevExpress.XtraBars.BarButtonItem bmiHomeCalendar;
		private DevExpress.XtraGrid.Columns.GridColumn colBreakdownSpeed;
		private DevExpress.XtraBars.BarButtonItem bmiHomeChallenges;
		private DevExpress.XtraGrid.Columns.GridColumn colBreakdownPercent;
		private DevExpress.XtraBars.BarButtonItem bmiActivityMap;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgActivityView;
		private DevExpress.XtraBars.BarButtonItem bmiActivityElevation;
		private DevExpress.XtraBars.BarButtonItem bmiActivityChart;
		private DevExpress.XtraBars.BarButtonItem bmiActivityExport;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgActivityTrack;
		private DevExpress.XtraBars.BarButtonItem bmiActivityUpdate;
		private DevExpress.XtraBars.BarButtonItem bmiToolsRegions;
		private DevExpress.XtraBars.BarButtonItem bmiToolsUpdate;
		private DevExpress.XtraBars.BarButtonItem bmiToolsActivate;
		private DevExpress.XtraBars.BarButtonItem bmiHomeEquipment;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgToolsData;
		private DevExpress.XtraBars.BarButtonItem bmiFileHelp;
		private DevExpress.XtraBars.BarButtonItem bmiToolsAbout;
		private DevExpress.XtraBars.BarButtonItem bmiActivityStops;
		private DevExpress.XtraBars.BarButtonItem bmiToolsPresets;
		private DevExpress.XtraBars.Docking.DockPanel dckSelection;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
		private DevExpress.XtraBars.Docking.DockPanel dckPanels;
		private DevExpress.XtraVerticalGrid.PropertyGridControl grdSelection;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowDistance;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catGeneral;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowActivity;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowTotalTime;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowElevationGain;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowElevationLoss;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowAverageSpeed;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowMovingTime;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowMovingSpeed;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catTime;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catSpeed;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowStoppedTime;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catElevation;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowAverageAscent;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowAverageDescent;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowMaximumSpeed;
		private DevExpress.XtraBars.StandaloneBarDockControl stdBreakdown;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.Bar barBreakdown;
		private DevExpress.XtraBars.BarButtonItem bmiBreakdownMovementOnly;
		private DevExpress.XtraBars.BarButtonItem bmiHomeHealth;
		private DevExpress.XtraBars.Ribbon.ApplicationMenu mnuFile;
		private DevExpress.XtraBars.BarButtonItem bmiFileExit;
		private DevExpress.Utils.ImageCollection imcPins;
		private DevExpress.XtraEditors.PanelControl pnlRecentItems;
		private DevExpress.XtraBars.PopupControlContainer pnlAppMenu;
		private DevExpress.XtraEditors.LabelControl lblrecentItems;
		private DevExpress.XtraBars.PopupMenu mnuActivities;
		private DevExpress.XtraBars.BarButtonItem bmiExpandAll;
		private DevExpress.XtraBars.BarButtonItem bmiCollapseAll;
		private DevExpress.XtraBars.BarCheckItem bmiLayoutSelection;
		private DevExpress.XtraBars.BarButtonItem bmiActivityExportFiles;
		private DevExpress.XtraBars.PopupMenu mnuActivityExport;
		private DevExpress.XtraBars.BarButtonItem bmiActivityCreateCourse;
		private DevExpress.XtraBars.StandaloneBarDockControl stdSplits;
		private DevExpress.XtraBars.Bar barSplits;
		private DevExpress.XtraBars.BarSubItem bmiSplits;
		private DevExpress.XtraBars.BarButtonItem bmiSplitsLaps;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repSplitsCustom;
		private DevExpress.XtraBars.BarButtonItem bmiSplitsCustom;
		private DevExpress.XtraBars.BarButtonItem bmiSplitsSetDistance;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catPerformace;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowAverageHeartRate;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowAverageCadence;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow rowAveragePower;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repActivityEvent;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repActivityConditions;
		private DevExpress.XtraBars.BarButtonItem bmiActivityComparison;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsEnergyBurned;
		private DevExpress.XtraBars.BarButtonItem bmiActivityMove;
		private DevExpress.XtraBars.BarButtonItem bmiSplitsClimbs;
		private DevExpress.XtraBars.BarButtonItem bmiOverviewChart;
		private DevExpress.XtraBars.BarButtonItem bmiOverviewList;
		private DevExpress.XtraBars.PopupMenu mnuOverview;
		private GridViewEx grvActivities;
		private DevExpress.XtraGrid.Columns.GridColumn colActivitySelected;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityName;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityDate;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityWeekday;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityDistance;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityTotalTime;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityColor;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityRegion;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityCategory;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityEvent;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityConditions;
		private DevExpress.XtraBars.PopupMenu mnuProjects;
		private DevExpress.XtraBars.BarButtonItem bmiOverviewSummary;
		private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
		private DevExpress.XtraBars.Bar barActivities;
		private DevExpress.XtraBars.BarButtonItem bmiSummaryDistance;
		private DevExpress.XtraBars.BarButtonItem bmiSummaryTime;
		private DevExpress.XtraBars.BarButtonItem bmiSummaryCount;
		private DevExpress.XtraBars.BarButtonItem bmiActivityEditor;
		private DevExpress.XtraBars.BarButtonItem bmiActivityMerge;
		private DevExpress.XtraBars.BarButtonItem bmiActivityImportDevice;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityElevationGain;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityElevationLoss;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityEnergyBurned;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityTrainingScore;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityIntensityRating;
		private DevExpress.XtraBars.BarSubItem bmiActivitiesViews;
		private DevExpress.XtraBars.BarButtonItem bmiActivititesSaveView;
		private DevExpress.XtraBars.BarButtonItem bmiActivitiesDeleteView;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarSubItem bmiSplitsViews;
		private DevExpress.XtraBars.BarSubItem bmiBreakdownViews;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsElapsedTime;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityAverageSpeed;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityMovingSpeed;
		private DevExpress.XtraBars.BarButtonItem bmiToolCategoryColors;
		private DevExpress.XtraBars.BarButtonItem bmiAllProjects;
		private DevExpress.XtraBars.PopupMenu mnuCalendar;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityFeeling;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repActivityFeeling;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityTime;
		private DevExpress.XtraGrid.Columns.GridColumn colSplitsElapsedDistance;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityMovingTime;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityMaximumSpeed;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityMinimumElevation;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityMaximumElevation;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityAverageAscent;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityAverageDescent;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityMaximumAscent;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityMaximumDescent;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityProject;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityAverageTemperature;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityMinimumTemperature;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityMaximumTemperature;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityAverageHeartRate;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityMinimumHeartRate;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityMaximumHeartRate;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityAverageCadence;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityMaximumCadence;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityAveragePower;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityMaximumPower;
		private DevExpress.XtraBars.BarButtonItem bmiAutoColumns;
		private DevExpress.XtraBars.BarButtonItem bmiHomeRecords;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityRecord;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repActivityRecord;
		private DevExpress.XtraGrid.Columns.GridColumn colActivityCourse;
		
		/// <summary>
		/// Any IModule may be assigned, but the getter returns null afterwards unless the value was
		/// a MainModule, because the setter uses an 'as' cast.
		/// </summary>
		public IModule Module
		{
			get { return this.module; }
			set { this.module = value as MainModule; }
		}

		public RecentItemList RecentItems
		{
			get { return this.recentItems; }
		}

		/// <summary>
		/// Hands out the form's Docking2010 document manager, which hosts the tabbed document view,
		/// so other code can add or find documents in it.
		/// </summary>
		public DocumentManager DocumentManager
		{
			get { return this.docManager; }
		}

		/// <summary>
		/// Reading this calls GetSelectedRow and writing it calls SetFocusedActivity, so no
		/// separate field holds the selected activity.
		/// </summary>
		public Activity SelectedActivity
		{
			get { return this.GetSelectedRow(); }
			set { this.SetFocusedActivity(value); }
		}

		/// <summary>
		/// Gives other code the docked panel that holds the selection property grid, for example to
		/// show or hide it.
		/// </summary>
		public DockPanel SelectionPanel
		{
			get { return this.dckSelection; }
		}

		public PropertyGridControl SelectionGrid
		{
			get { return this.grdSelection; }
		}

		/// <summary>
		/// Returns the activity grid's view rather than its GridControlEx, so callers work with
		/// rows and columns directly.
		/// </summary>
		public GridViewEx ActivityGrid
		{
			get { return this.grvActivities; }
		}

		/// <summary>
		/// Returns null whenever Context.CurrentProject is null, even in all-projects mode and even
		/// if a cached collection exists. Reading this can dispose the old cache, create a new
		/// XPCollection and force a garbage collection, so it is not a cheap read.
		/// </summary>
		public XPCollection<Activity> Activities
		{
			get
			{
				if (Context.CurrentProject == null)
				{
					return null;
				}

				// A cached collection is tied to the session it was built on. Once Context.Session
				// has been replaced, the old collection is disposed and cleared so the next step
				// builds a fresh one on the current session.
				if (this.activities != null && this.activities.Session != Context.Session)
				{
					this.activities.Dispose();
					this.activities = null;
					// Forces a full collection straight after the stale collection is released,
					// which blocks for as long as the collection takes.
					GC.Collect();
				}

				// Built only once per session. Null criteria means no filter, so it holds every
				// Activity in Context.Session, whatever its project. InTransaction evaluates the
				// collection against the session's state, including changes not yet committed.
				if (this.allProjects && this.activities == null)
				{
					this.activities = new XPCollection<Activity>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, null);
				}

				// Per-project mode neither uses nor disposes the cache. After switching back from
				// all-projects mode the old collection stays alive until the session changes or
				// the form is disposed.
				if (!this.allProjects)
				{
					return Context.CurrentProject.Activities;
				}
				
				return this.activities;
			}
		}

		/// <summary>
		/// The setter works only when the value really changes, so assigning the current value
		/// rebinds nothing and raises no event.
		/// </summary>
		public bool AllProjects
		{
			get { return this.allProjects; }
			set
			{
				if (this.allProjects != value)
				{
					// The flag is stored before anything else, because the Activities getter on
					// the next line reads it to choose which collection to return.
					this.allProjects = value;
					// Activities can be null here when no project is open, and SetDataSource then
					// receives null. Turning all-projects mode on may also build the cached
					// collection at this point.
					this.SetDataSource(this.Activities);
					// Runs after the rebind, so the selection is resynced against the collection
					// the grid now shows, for whichever module GetActiveModule returns.
					this.SyncSelection(this.GetActiveModule());

					// Subscribers are told only after the grid has been rebound and the selection
					// resynced. The event args carry the new flag value.
					if (this.AllProjectsChanged != null)
					{
						this.AllProjectsChanged(this, new AllProjectsChangedEventArgs(this.allProjects));
					}
				}
			}
		}

		/// <summary>
		/// Exposes the calendar popup menu so code outside this form can fill it or show it.
		/// </summary>
		public PopupMenu CalendarMenu
		{
			get { return mnuCalendar; }
		}

		/// <summary>
		/// Raised only by the AllProjects setter, and only on a real change of value.
		/// </summary>
		public event EventHandler<AllProjectsChangedEventArgs> AllProjectsChanged;

		public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

		#region Initialization
		/// <summary>
		/// A field initializer, so it runs before the constructor body. That makes it ready when
		/// LocalizeStrings is called there.
		/// </summary>
		Localization strings = new Localization("MainView");

		/// <summary>
		/// The order matters. InitializeComponent must create the controls before localization,
		/// event wiring, skinning, font changes or data binding touch them.
		/// </summary>
		public MainView()
		{
			InitializeComponent();
			this.LocalizeStrings();
			this.AttachEvents();
			// The skin name comes from Context.Options.Theme, so the options must already be
			// loaded before the main form is created.
			this.SetSkin(Velratec.Helpers.GetThemeName(Context.Options.Theme));
			// Fonts are set after the skin is applied, on the bar controller and on two navigation
			// bar appearances.
			this.badManager.AppearancesBar.ItemsFont = Velratec.Helpers.DefaultFont;
			this.nbcNavigation.Appearance.NavigationPaneHeader.Font = Velratec.Helpers.BoldFont;
			this.nbcNavigation.Appearance.GroupHeaderActive.Font = Velratec.Helpers.BoldFont;
			// Registers this form's ribbon control as the shared Context.MenuManager.
			Context.MenuManager = this.rbcMain;
			// The activity grid starts with a null source, so the Activities getter is not read
			// while the form is being built. Data is bound later, for example through the
			// AllProjects setter.
			this.SetDataSource(null);
			// The splits and breakdown grids get empty typed lists instead of null, so each has a
			// TrackSplitItem or TrackBreakdownItem source from the start.
			this.grdSplits.DataSource = new List<TrackSplitItem>();
			this.grdBreakdown.DataSource = new List<TrackBreakdownItem>();
			// Set last, after the skin has been applied, so the label takes the theme's text
			// color.
			this.lblrecentItems.ForeColor = Velratec.Helpers.GetThemeTextColor();
		}

		/// <summary>
		/// Releases the cached all-projects collection first, then the designer components, then
		/// the base form. The project's own activities collection, returned in per-project mode, is
		/// not this form's to dispose and is left alone.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Must dispose of XPCollections.
			if (disposing && this.activities != null)
			{
				// Runs only when disposing is true. On the finalizer path the collection is not
				// touched.
				this.activities.Dispose();
				this.activities = null;
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Means 5 in the user's chosen distance unit, converted once into Units.InternalDistance.
		/// It is a field initializer, so it captures the units in effect when the form is created.
		/// Changing Context.Options.DistanceUnits later does not update it.
		/// </summary>
		double customDistance = Length.Convert(5, Context.Options.DistanceUnits, Units.InternalDistance);
		#endregion
	}
}
