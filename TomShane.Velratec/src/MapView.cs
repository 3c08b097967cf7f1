/*
 * Shows a map in a MapControl and drives it from ribbon and status-bar items, passing each style,
 * zoom and visibility setting to the owning MapModule. The constructor builds the designer
 * controls, places the map page in the ribbon's default category and subscribes to the map's
 * change and zoom events. Loading options copies stored values into the ribbon items, and saving
 * copies them back. Each item's change handler writes its value into the module, so loading a
 * value that differs from the item's current one also updates the module. The chart toggle adds or
 * removes one ChartModule child, and the field tracking it is cleared when the module reports a
 * removed child.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTabbedMdi;

using TomShane.Velratec.Core;
using TomShane.Velratec.Map;

namespace TomShane.Velratec
{

  /// <summary>
  /// Hosted as a document view; most of its members are handlers that turn ribbon input into
  /// MapModule property writes or calls.
  /// </summary>
  internal class MapView : DocumentView, IActivityDocumentView
  {
    /// <summary>
    /// Uses an 'as' cast, so this is null when the base module is not a MapModule; every handler
    /// below dereferences it.
    /// </summary>
    public new MapModule Module { get { return base.Module as MapModule; } }

    public MapControl Map { get { return map; } }

    /// <summary>
    /// Holds the chart child while the chart toggle is down and is null otherwise;
    /// bmiChart_DownChanged and ChartClosed keep it in step with the toggle.
    /// </summary>
    ChartModule chart = null;

    DateTime timer = DateTime.Now;

    #region Designer Fields

    private System.ComponentModel.IContainer components = null;
    private DocumentRibbon rbcMain;
    private DevExpress.XtraBars.Ribbon.RibbonStatusBar stbMain;
    private DevExpress.XtraBars.Ribbon.RibbonPage rbpMap;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgStyle;
    private DevExpress.Utils.ImageCollection imcSmall;
    private DevExpress.Utils.ImageCollection imcLarge;
    private TomShane.Velratec.Map.MapControl map;
    private DevExpress.XtraBars.BarSubItem bmiMode;
    private DevExpress.XtraBars.BarButtonItem bmiModeRoads;
    private DevExpress.XtraBars.BarButtonItem bmiModeTerrain;
    private DevExpress.XtraBars.BarButtonItem bmiModeSatellite;
    private DevExpress.XtraBars.BarButtonItem bmiModeHybrid;
    private DevExpress.XtraBars.BarButtonItem bmiModeStreets;
    private DevExpress.XtraBars.BarEditItem bmiDetail;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repDetail;
    private DevExpress.XtraBars.BarEditItem bmiOpacity;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repOpacity;
    private DevExpress.XtraBars.BarEditItem bmiLine;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLine;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgView;
    private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgLayout;
    private DevExpress.XtraBars.BarStaticItem bmiPosition;
    private DevExpress.XtraBars.BarEditItem bmiZoom;
    private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repZoom;
    private DevExpress.XtraBars.BarButtonItem bmiFit;
    private DevExpress.XtraBars.BarButtonItem bmiCenter;
    private DevExpress.XtraBars.BarButtonItem bmiChart;
    private DevExpress.XtraBars.BarButtonItem bmiRefresh;
    private DevExpress.XtraBars.BarButtonItem bmiSplits;
    private DevExpress.XtraBars.BarButtonItem bmiStart;
    private DevExpress.XtraBars.BarButtonItem bmiFinish;
    private DevExpress.XtraBars.BarButtonItem bmiDirection;
    private DevExpress.XtraBars.BarButtonItem bmiStops;
    private DevExpress.XtraBars.BarButtonItem bmiModeCycle;
    private DevExpress.XtraBars.BarButtonItem bmiModeHiking;

    #endregion

    #region Constructors

    public MapView()
    {
      InitializeComponent();

      // Adds the map page to the ribbon's default category so it appears among the category's
      // pages.
      this.rbcMain.DefaultCategory.Pages.Add(this.rbpMap);


      // Attached only after InitializeComponent, because the map control is created there.
      map.MapChanged += new EventHandler<EventArgs>(map_MapChanged);
      map.ZoomChanged += new EventHandler<EventArgs>(map_ZoomChanged);
    }

    #endregion

    #region Event Handling

    public override void OnLocalizeStrings()
    {
      base.OnLocalizeStrings();

      this.Text = Strings["View.Title"];

      rbpMap.Text = Strings["RibbonPage.Map"];
      rbgStyle.Text = Strings["RibbonGroup.Style"];
      rbgView.Text = Strings["RibbonGroup.View"];
      rbgLayout.Text = Strings["RibbonGroup.Layout"];

      bmiMode.Caption = Strings["Button.Mode"];
      bmiDetail.Caption = Strings["Edit.Detail", ":"];
      bmiOpacity.Caption = Strings["Edit.Opacity", ":"];
      bmiLine.Caption = Strings["Edit.Line", ":"];
      bmiSplits.Caption = Strings["Check.Splits"];
      bmiStops.Caption = Strings["Check.Stops"];
      bmiStart.Caption = Strings["Check.Start"];
      bmiFinish.Caption = Strings["Check.Finish"];
      bmiDirection.Caption = Strings["Check.Direction"];
      bmiRefresh.Caption = Strings["Check.Refresh"];
      bmiChart.Caption = Strings["Check.Chart"];
      bmiModeHybrid.Caption = Strings["MenuItem.ModeHybrid"];
      bmiModeRoads.Caption = Strings["MenuItem.ModeRoads"];
      bmiModeSatellite.Caption = Strings["MenuItem.ModeSatellite"];
      bmiModeStreets.Caption = Strings["MenuItem.ModeStreets"];
      bmiModeTerrain.Caption = Strings["MenuItem.ModeTerrain"];
      bmiModeCycle.Caption = Strings["MenuItem.ModeCycle"];
      bmiModeHiking.Caption = Strings["MenuItem.ModeHiking"];
      bmiMode.MenuCaption = Strings["Menu.Mode"];
    }

    protected override void OnLoadOptions()
    {
      base.OnLoadOptions();

      // Each stored option is read with the module's current value as its fallback, so a missing
      // key leaves that setting unchanged; assigning EditValue or Down then raises the matching
      // change handler whenever the value differs.
      bmiDetail.EditValue = Context.Options["MapView.DetailLevel", true].ToInt(Module.Detail);

      bmiLine.EditValue = Context.Options["MapView.LineWeight", true].ToInt(Module.LineWeight);

      bmiOpacity.EditValue = Context.Options["MapView.LineOpacity", true].ToDouble(Module.LineOpacity);

      this.bmiStart.Down = Context.Options["MapView.StartVisible", true].ToBool(Module.StartVisible);

      this.bmiFinish.Down = Context.Options["MapView.FinishVisible", true].ToBool(Module.FinishVisible);

      this.bmiSplits.Down = Context.Options["MapView.SplitsVisible", true].ToBool(Module.SplitsVisible); 
      
      this.bmiStops.Down = Context.Options["MapView.StopsVisible", true].ToBool(Module.StopsVisible); 
      
      this.bmiDirection.Down = Context.Options["MapView.DirectionVisible", true].ToBool(Module.DirectionVisible);
    }

    protected override void OnSaveOptions()
    {
      base.OnSaveOptions();

      // Raw EditValue objects and Down flags are stored under the same keys OnLoadOptions reads.
      Context.Options["MapView.DetailLevel", true].Value = bmiDetail.EditValue;

      Context.Options["MapView.LineWeight", true].Value = bmiLine.EditValue;

      Context.Options["MapView.LineOpacity", true].Value = bmiOpacity.EditValue;

      Context.Options["MapView.StartVisible", true].Value = bmiStart.Down;

      Context.Options["MapView.FinishVisible", true].Value = bmiFinish.Down;

      Context.Options["MapView.SplitsVisible", true].Value = bmiSplits.Down;

      Context.Options["MapView.StopsVisible", true].Value = bmiStops.Down;

      Context.Options["MapView.DirectionVisible", true].Value = bmiDirection.Down;
	
	    // Runs only after every key is assigned, so all eight values are persisted together.
	    Context.Options.SaveChanges();
    }

    private void MapView_Load(object sender, EventArgs e)
    {
      // The chart toggle is usable only when the module is a parent, since pressing it adds a
      // child module.
      bmiChart.Enabled = Module.IsParent;

      // Lets the view reset its chart state when the chart child is removed by something other
      // than this toggle.
      Module.ChildRemoved += new EventHandler<ModuleEventArgs>(ChartClosed);

      Module.FitMap();
    }

    protected override void OnSetupEditors()
    {
      base.OnSetupEditors();

      // Replaces the designer maximum of 21 with the map's own limit before showing the current
      // zoom.
      repZoom.Maximum = map.MaxZoom;
      
      bmiZoom.EditValue = map.Zoom;

      SetupLookups();
    }

    private void SetupLookups()
    {
      repOpacity.DataSource = Helpers.CreateOpacityLookupList();
      Helpers.SetupLookupEdit(ref repOpacity, bmiOpacity.Width);

      repLine.DataSource = Helpers.CreateLineLookupList();
      Helpers.SetupLookupEdit(ref repLine, bmiLine.Width);

      // Array position becomes the lookup key, so index 0 is the full-detail entry that
      // repDetail_EditValueChanging asks the user to confirm.
      string[] objects = new string[] { Strings["MenuItem.DetailFull"], Strings["MenuItem.DetailHighest"], Strings["MenuItem.DetailHigh"], 
        Strings["MenuItem.DetailMedium"], Strings["MenuItem.DetailLow"], Strings["MenuItem.DetailLowest"] };

      List<Lookup> details = new List<Lookup>();

      for (int i = 0; i < objects.Length; i++)
      {
        Filters.GetMapDetail(i);

        details.Add(new Lookup(i, objects[i]));
      }
      repDetail.DataSource = details;
      Helpers.SetupLookupEdit(ref repDetail, bmiDetail.Width);
    }

    /// <summary>
    /// Clears every mode button and then checks only the clicked one, so exactly one mode shows as
    /// selected; any item not matched below, which is the roads button, falls through to
    /// MapMode.Roads.
    /// </summary>
    private void bmiMode_ItemClick(object sender, ItemClickEventArgs e)
    {
      bmiModeRoads.Down = false;
      bmiModeHybrid.Down = false;
      bmiModeSatellite.Down = false;
      bmiModeStreets.Down = false;
      bmiModeTerrain.Down = false;
      bmiModeCycle.Down = false;
      bmiModeHiking.Down = false;

      MapMode mode = MapMode.Roads;

      if (e.Item == bmiModeTerrain)
        mode = MapMode.Terrain;
      else if (e.Item == bmiModeSatellite)
        mode = MapMode.Satellite;
      else if (e.Item == bmiModeHybrid)
        mode = MapMode.Hybrid;
      else if (e.Item == bmiModeStreets)
        mode = MapMode.Streets;
      else if (e.Item == bmiModeCycle)
        mode = MapMode.Cycle;
      else if (e.Item == bmiModeHiking)
        mode = MapMode.Hiking;

      map.Mode = mode;

      (e.Item as BarButtonItem).Down = true;
    }

    public void ShowPosition(IGeoPoint3 pos)
    {
      // PositionFormatter acts as the format provider, so it controls how the point text inside
      // the parentheses looks.
      this.bmiPosition.Caption = String.Format(new PositionFormatter(), "({0})", pos);
    }

    private void bmiChart_DownChanged(object sender, ItemClickEventArgs e)
    {
      // Checking both the toggle and the field keeps this from adding a second chart or removing
      // one that is not there.
      if (bmiChart.Down && chart == null)
      {
        chart = new ChartModule();
        
        Module.AddChild(chart);
      }
      else if (!bmiChart.Down && chart != null)
      {
        Module.RemoveChild(chart);

        chart = null;
      }
    }

    private void map_MapChanged(object sender, EventArgs e)
    {
      // A different map can have a different zoom limit, so the track bar's maximum is refreshed
      // on each map change.
      repZoom.Maximum = map.MaxZoom;
    }

    private void map_ZoomChanged(object sender, EventArgs e)
    {
      int z = map.Zoom;

      // Acts only when the editor does not already hold z. For example, if the map zooms from 8 to
      // 9 while the editor holds 8, the hint and value become 9 and the module is told once; a
      // repeat event at 9 does nothing. The null check runs before the unboxing cast.
      if (bmiZoom.EditValue == null || z != (int)bmiZoom.EditValue)
      {
        bmiZoom.Hint = z.ToString();

        bmiZoom.EditValue = z;

        Module.ZoomChanged(z);
      }
    }

    private void repZoom_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
    {
      // Pushes the new value to the map while the track bar is still changing; map_ZoomChanged
      // then updates the editor and the module.
      if (e.NewValue != null)
        map.Zoom = (int)e.NewValue;
    }

    private void bmiFit_ItemClick(object sender, ItemClickEventArgs e)
    {
      Module.FitMap();
    }

    private void bmiCenter_ItemClick(object sender, ItemClickEventArgs e)
    {
      Module.CenterMap();
    }

    private void bmiRefresh_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Passes SelfRefresh as the reason for the refresh.
      Module.Refresh(RefreshReason.SelfRefresh);
    }

    private void ChartClosed(object sender, ModuleEventArgs args)
    {
      // The field is cleared before the toggle is released, so the DownChanged handler finds chart
      // null and does not call RemoveChild for a child that is already gone.
      chart = null;

      bmiChart.Down = false;
    }

    private void bmiStartMarker_DownChanged(object sender, ItemClickEventArgs e)
    {
      Module.StartVisible = bmiStart.Down;
    }

    private void bmiFinish_DownChanged(object sender, ItemClickEventArgs e)
    {
      Module.FinishVisible = bmiFinish.Down;
    }

    private void bmiSplits_DownChanged(object sender, ItemClickEventArgs e)
    {
      Module.SplitsVisible = bmiSplits.Down;
    }

    private void bmiStops_DownChanged(object sender, ItemClickEventArgs e)
    {
      Module.StopsVisible = bmiStops.Down;
    }

    private void bmiDirection_DownChanged(object sender, ItemClickEventArgs e)
    {
      Module.DirectionVisible = bmiDirection.Down;
    }

    private void bmiOpacity_EditValueChanged(object sender, EventArgs e)
    {
      // The value is unboxed as a double, so the opacity lookup must supply doubles; a null value,
      // as with an empty editor, is ignored.
      if (bmiOpacity.EditValue != null)
        Module.LineOpacity = (double)bmiOpacity.EditValue;
    }

    private void bmiLine_EditValueChanged(object sender, EventArgs e)
    {
      // The value is unboxed as an int, so the line lookup must supply ints; a null value is
      // ignored.
      if (bmiLine.EditValue != null)
        Module.LineWeight = (int)bmiLine.EditValue;
    }

    private void bmiDetail_EditValueChanged(object sender, EventArgs e)
    {
      if (bmiDetail.EditValue != null)
        Module.Detail = (int)bmiDetail.EditValue;
    }

    private void repDetail_EditValueChanging(object sender, ChangingEventArgs e)
    {
      // Only key 0, the full-detail entry, needs confirmation; any answer other than Yes cancels
      // the change and leaves the previous level.
      if (e.NewValue != null && (int)e.NewValue == 0)
      {
        e.Cancel = XtraMessageBox.Show(this, String.Format(Global.Messages["FullDetailSelected"]), Global.Strings["Warning"], MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes;

        // After confirmation the bar item is set directly, which raises bmiDetail_EditValueChanged
        // and sets Module.Detail to 0.
        if (!e.Cancel)
          bmiDetail.EditValue = 0;
      }
    }

    #endregion

    #region Designer

    /// <summary>
    /// The components container owns the two image collections, so disposing it releases them along
    /// with the view.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer setup: Terrain, Splits, Start, Finish and Direction start pressed; the Cycle and
    /// Hiking mode buttons are never visible; the map starts at zoom 8. OnSetupEditors and
    /// OnLoadOptions override the zoom limit and the visibility toggles later.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapView));
      this.rbcMain = new DocumentRibbon();
      this.imcSmall = new DevExpress.Utils.ImageCollection(this.components);
      this.bmiMode = new DevExpress.XtraBars.BarSubItem();
      this.bmiModeRoads = new DevExpress.XtraBars.BarButtonItem();
      this.bmiModeTerrain = new DevExpress.XtraBars.BarButtonItem();
      this.bmiModeSatellite = new DevExpress.XtraBars.BarButtonItem();
      this.bmiModeHybrid = new DevExpress.XtraBars.BarButtonItem();
      this.bmiModeStreets = new DevExpress.XtraBars.BarButtonItem();
      this.bmiModeCycle = new DevExpress.XtraBars.BarButtonItem();
      this.bmiModeHiking = new DevExpress.XtraBars.BarButtonItem();
      this.bmiDetail = new DevExpress.XtraBars.BarEditItem();
      this.repDetail = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      this.bmiOpacity = new DevExpress.XtraBars.BarEditItem();
      this.repOpacity = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      this.bmiLine = new DevExpress.XtraBars.BarEditItem();
      this.repLine = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      this.bmiPosition = new DevExpress.XtraBars.BarStaticItem();
      this.bmiZoom = new DevExpress.XtraBars.BarEditItem();
      this.repZoom = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
      this.bmiFit = new DevExpress.XtraBars.BarButtonItem();
      this.bmiCenter = new DevExpress.XtraBars.BarButtonItem();
      this.bmiChart = new DevExpress.XtraBars.BarButtonItem();
      this.bmiRefresh = new DevExpress.XtraBars.BarButtonItem();
      this.bmiSplits = new DevExpress.XtraBars.BarButtonItem();
      this.bmiStart = new DevExpress.XtraBars.BarButtonItem();
      this.bmiFinish = new DevExpress.XtraBars.BarButtonItem();
      this.bmiDirection = new DevExpress.XtraBars.BarButtonItem();
      this.bmiStops = new DevExpress.XtraBars.BarButtonItem();
      this.imcLarge = new DevExpress.Utils.ImageCollection(this.components);
      this.rbpMap = new DevExpress.XtraBars.Ribbon.RibbonPage();
      this.rbgStyle = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
      this.rbgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
      this.rbgLayout = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
      this.stbMain = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
      this.map = new TomShane.Velratec.Map.MapControl();
      ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imcSmall)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repDetail)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repOpacity)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repLine)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repZoom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imcLarge)).BeginInit();
      this.SuspendLayout();
      // 
      // rbcMain
      // 
      this.rbcMain.ApplicationButtonText = null;
      this.rbcMain.AutoSizeItems = true;
      this.rbcMain.ExpandCollapseItem.Id = 0;
      this.rbcMain.ExpandCollapseItem.Name = "";
      this.rbcMain.Images = this.imcSmall;
      this.rbcMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.rbcMain.ExpandCollapseItem,
            this.bmiMode,
            this.bmiModeRoads,
            this.bmiModeTerrain,
            this.bmiModeSatellite,
            this.bmiModeHybrid,
            this.bmiModeStreets,
            this.bmiDetail,
            this.bmiOpacity,
            this.bmiLine,
            this.bmiPosition,
            this.bmiZoom,
            this.bmiFit,
            this.bmiCenter,
            this.bmiChart,
            this.bmiRefresh,
            this.bmiSplits,
            this.bmiStart,
            this.bmiFinish,
            this.bmiDirection,
            this.bmiStops,
            this.bmiModeCycle,
            this.bmiModeHiking});
      this.rbcMain.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
      this.rbcMain.LargeImages = this.imcLarge;
      this.rbcMain.Location = new System.Drawing.Point(0, 0);
      this.rbcMain.MaxItemId = 45;
      this.rbcMain.Name = "rbcMain";
      this.rbcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rbpMap});
      this.rbcMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repDetail,
            this.repOpacity,
            this.repLine,
            this.repZoom});
      this.rbcMain.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
      this.rbcMain.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
      this.rbcMain.ShowToolbarCustomizeItem = false;
      this.rbcMain.Size = new System.Drawing.Size(812, 144);
      this.rbcMain.StatusBar = this.stbMain;
      this.rbcMain.Toolbar.ShowCustomizeItem = false;
      this.rbcMain.TransparentEditors = true;
      // 
      // imcSmall
      // 
      this.imcSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcSmall.ImageStream")));
      this.imcSmall.Images.SetKeyName(0, "Mode.png");
      this.imcSmall.Images.SetKeyName(1, "Chart.png");
      this.imcSmall.Images.SetKeyName(2, "Detail.png");
      this.imcSmall.Images.SetKeyName(3, "LineWeight.png");
      this.imcSmall.Images.SetKeyName(4, "Opacity.png");
      this.imcSmall.Images.SetKeyName(5, "Refresh.png");
      this.imcSmall.Images.SetKeyName(6, "Splits.png");
      this.imcSmall.Images.SetKeyName(7, "Finish.png");
      this.imcSmall.Images.SetKeyName(8, "Start.png");
      this.imcSmall.Images.SetKeyName(9, "Stops.png");
      this.imcSmall.Images.SetKeyName(10, "Direction.png");
      // 
      // bmiMode
      // 
      this.bmiMode.Id = 6;
      this.bmiMode.ImageIndex = 0;
      this.bmiMode.LargeImageIndex = 0;
      this.bmiMode.LargeWidth = 48;
      this.bmiMode.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiModeRoads),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiModeTerrain),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiModeSatellite),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiModeHybrid),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiModeStreets, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiModeCycle),
            new DevExpress.XtraBars.LinkPersistInfo(this.bmiModeHiking)});
      this.bmiMode.Name = "bmiMode";
      this.bmiMode.ShowMenuCaption = true;
      // 
      // bmiModeRoads
      // 
      this.bmiModeRoads.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiModeRoads.Id = 7;
      this.bmiModeRoads.Name = "bmiModeRoads";
      this.bmiModeRoads.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiMode_ItemClick);
      // 
      // bmiModeTerrain
      // 
      this.bmiModeTerrain.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiModeTerrain.Down = true;
      this.bmiModeTerrain.Id = 8;
      this.bmiModeTerrain.Name = "bmiModeTerrain";
      this.bmiModeTerrain.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiMode_ItemClick);
      // 
      // bmiModeSatellite
      // 
      this.bmiModeSatellite.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiModeSatellite.Id = 9;
      this.bmiModeSatellite.Name = "bmiModeSatellite";
      this.bmiModeSatellite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiMode_ItemClick);
      // 
      // bmiModeHybrid
      // 
      this.bmiModeHybrid.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiModeHybrid.Id = 10;
      this.bmiModeHybrid.Name = "bmiModeHybrid";
      this.bmiModeHybrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiMode_ItemClick);
      // 
      // bmiModeStreets
      // 
      this.bmiModeStreets.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiModeStreets.Id = 11;
      this.bmiModeStreets.Name = "bmiModeStreets";
      this.bmiModeStreets.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiMode_ItemClick);
      // 
      // bmiModeCycle
      // 
      this.bmiModeCycle.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiModeCycle.Id = 43;
      this.bmiModeCycle.Name = "bmiModeCycle";
      this.bmiModeCycle.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      this.bmiModeCycle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiMode_ItemClick);
      // 
      // bmiModeHiking
      // 
      this.bmiModeHiking.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiModeHiking.Id = 44;
      this.bmiModeHiking.Name = "bmiModeHiking";
      this.bmiModeHiking.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      this.bmiModeHiking.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiMode_ItemClick);
      // 
      // bmiDetail
      // 
      this.bmiDetail.Edit = this.repDetail;
      this.bmiDetail.Id = 21;
      this.bmiDetail.ImageIndex = 2;
      this.bmiDetail.LargeImageIndex = 2;
      this.bmiDetail.Name = "bmiDetail";
      this.bmiDetail.Width = 80;
      this.bmiDetail.EditValueChanged += new System.EventHandler(this.bmiDetail_EditValueChanged);
      // 
      // repDetail
      // 
      this.repDetail.AutoHeight = false;
      this.repDetail.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.repDetail.Name = "repDetail";
      this.repDetail.UseParentBackground = true;
      this.repDetail.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repDetail_EditValueChanging);
      // 
      // bmiOpacity
      // 
      this.bmiOpacity.Edit = this.repOpacity;
      this.bmiOpacity.Id = 22;
      this.bmiOpacity.ImageIndex = 4;
      this.bmiOpacity.LargeImageIndex = 4;
      this.bmiOpacity.Name = "bmiOpacity";
      this.bmiOpacity.Width = 80;
      this.bmiOpacity.EditValueChanged += new System.EventHandler(this.bmiOpacity_EditValueChanged);
      // 
      // repOpacity
      // 
      this.repOpacity.AutoHeight = false;
      this.repOpacity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.repOpacity.Name = "repOpacity";
      this.repOpacity.UseParentBackground = true;
      // 
      // bmiLine
      // 
      this.bmiLine.Edit = this.repLine;
      this.bmiLine.Id = 23;
      this.bmiLine.ImageIndex = 3;
      this.bmiLine.LargeImageIndex = 4;
      this.bmiLine.Name = "bmiLine";
      this.bmiLine.Width = 80;
      this.bmiLine.EditValueChanged += new System.EventHandler(this.bmiLine_EditValueChanged);
      // 
      // repLine
      // 
      this.repLine.AutoHeight = false;
      this.repLine.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.repLine.Name = "repLine";
      this.repLine.UseParentBackground = true;
      // 
      // bmiPosition
      // 
      this.bmiPosition.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.bmiPosition.Caption = "(0, 0)";
      this.bmiPosition.Glyph = ((System.Drawing.Image)(resources.GetObject("bmiPosition.Glyph")));
      this.bmiPosition.Id = 24;
      this.bmiPosition.MergeOrder = 256;
      this.bmiPosition.Name = "bmiPosition";
      this.bmiPosition.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // bmiZoom
      // 
      this.bmiZoom.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.bmiZoom.Edit = this.repZoom;
      this.bmiZoom.Id = 28;
      this.bmiZoom.MergeOrder = 259;
      this.bmiZoom.Name = "bmiZoom";
      this.bmiZoom.Width = 128;
      // 
      // repZoom
      // 
      this.repZoom.AllowFocused = false;
      this.repZoom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.repZoom.Maximum = 21;
      this.repZoom.Name = "repZoom";
      this.repZoom.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
      this.repZoom.UseParentBackground = true;
      this.repZoom.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repZoom_EditValueChanging);
      // 
      // bmiFit
      // 
      this.bmiFit.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.bmiFit.Glyph = ((System.Drawing.Image)(resources.GetObject("bmiFit.Glyph")));
      this.bmiFit.Id = 29;
      this.bmiFit.MergeOrder = 257;
      this.bmiFit.Name = "bmiFit";
      this.bmiFit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiFit_ItemClick);
      // 
      // bmiCenter
      // 
      this.bmiCenter.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.bmiCenter.Glyph = ((System.Drawing.Image)(resources.GetObject("bmiCenter.Glyph")));
      this.bmiCenter.Id = 30;
      this.bmiCenter.MergeOrder = 258;
      this.bmiCenter.Name = "bmiCenter";
      this.bmiCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiCenter_ItemClick);
      // 
      // bmiChart
      // 
      this.bmiChart.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiChart.Id = 32;
      this.bmiChart.ImageIndex = 1;
      this.bmiChart.LargeImageIndex = 1;
      this.bmiChart.Name = "bmiChart";
      this.bmiChart.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiChart_DownChanged);
      // 
      // bmiRefresh
      // 
      this.bmiRefresh.Id = 36;
      this.bmiRefresh.ImageIndex = 5;
      this.bmiRefresh.LargeImageIndex = 5;
      this.bmiRefresh.Name = "bmiRefresh";
      this.bmiRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiRefresh_ItemClick);
      // 
      // bmiSplits
      // 
      this.bmiSplits.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiSplits.Down = true;
      this.bmiSplits.Id = 37;
      this.bmiSplits.ImageIndex = 6;
      this.bmiSplits.LargeImageIndex = 6;
      this.bmiSplits.Name = "bmiSplits";
      this.bmiSplits.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiSplits_DownChanged);
      // 
      // bmiStart
      // 
      this.bmiStart.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiStart.Down = true;
      this.bmiStart.Id = 38;
      this.bmiStart.ImageIndex = 8;
      this.bmiStart.LargeImageIndex = 8;
      this.bmiStart.Name = "bmiStart";
      this.bmiStart.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
      this.bmiStart.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiStartMarker_DownChanged);
      // 
      // bmiFinish
      // 
      this.bmiFinish.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiFinish.Down = true;
      this.bmiFinish.Id = 39;
      this.bmiFinish.ImageIndex = 7;
      this.bmiFinish.LargeImageIndex = 7;
      this.bmiFinish.Name = "bmiFinish";
      this.bmiFinish.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
      this.bmiFinish.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiFinish_DownChanged);
      // 
      // bmiDirection
      // 
      this.bmiDirection.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiDirection.Down = true;
      this.bmiDirection.Id = 41;
      this.bmiDirection.ImageIndex = 10;
      this.bmiDirection.Name = "bmiDirection";
      this.bmiDirection.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
      this.bmiDirection.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiDirection_DownChanged);
      // 
      // bmiStops
      // 
      this.bmiStops.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.bmiStops.Id = 42;
      this.bmiStops.ImageIndex = 9;
      this.bmiStops.LargeImageIndex = 9;
      this.bmiStops.Name = "bmiStops";
      this.bmiStops.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bmiStops_DownChanged);
      // 
      // imcLarge
      // 
      this.imcLarge.ImageSize = new System.Drawing.Size(32, 32);
      this.imcLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imcLarge.ImageStream")));
      this.imcLarge.Images.SetKeyName(0, "Mode_.png");
      this.imcLarge.Images.SetKeyName(1, "Chart_.png");
      this.imcLarge.Images.SetKeyName(2, "Detail_.png");
      this.imcLarge.Images.SetKeyName(3, "LineWeight_.png");
      this.imcLarge.Images.SetKeyName(4, "Opacity_.png");
      this.imcLarge.Images.SetKeyName(5, "Refresh_.png");
      this.imcLarge.Images.SetKeyName(6, "Splits_.png");
      this.imcLarge.Images.SetKeyName(7, "Finish_.png");
      this.imcLarge.Images.SetKeyName(8, "Start_.png");
      this.imcLarge.Images.SetKeyName(9, "Stops_.png");
      // 
      // rbpMap
      // 
      this.rbpMap.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbgStyle,
            this.rbgView,
            this.rbgLayout});
      this.rbpMap.MergeOrder = 128;
      this.rbpMap.Name = "rbpMap";
      // 
      // rbgStyle
      // 
      this.rbgStyle.ItemLinks.Add(this.bmiMode);
      this.rbgStyle.ItemLinks.Add(this.bmiDetail, true);
      this.rbgStyle.ItemLinks.Add(this.bmiOpacity);
      this.rbgStyle.ItemLinks.Add(this.bmiLine);
      this.rbgStyle.Name = "rbgStyle";
      this.rbgStyle.ShowCaptionButton = false;
      // 
      // rbgView
      // 
      this.rbgView.ItemLinks.Add(this.bmiSplits, true);
      this.rbgView.ItemLinks.Add(this.bmiStops);
      this.rbgView.ItemLinks.Add(this.bmiStart, true);
      this.rbgView.ItemLinks.Add(this.bmiFinish);
      this.rbgView.ItemLinks.Add(this.bmiDirection);
      this.rbgView.ItemLinks.Add(this.bmiRefresh, true);
      this.rbgView.Name = "rbgView";
      this.rbgView.ShowCaptionButton = false;
      // 
      // rbgLayout
      // 
      this.rbgLayout.ItemLinks.Add(this.bmiChart);
      this.rbgLayout.Name = "rbgLayout";
      this.rbgLayout.ShowCaptionButton = false;
      // 
      // stbMain
      // 
      this.stbMain.ItemLinks.Add(this.bmiPosition, true);
      this.stbMain.ItemLinks.Add(this.bmiFit, true);
      this.stbMain.ItemLinks.Add(this.bmiCenter);
      this.stbMain.ItemLinks.Add(this.bmiZoom, true);
      this.stbMain.Location = new System.Drawing.Point(0, 467);
      this.stbMain.Name = "stbMain";
      this.stbMain.Ribbon = this.rbcMain;
      this.stbMain.Size = new System.Drawing.Size(812, 31);
      // 
      // map
      // 
      this.map.Dock = System.Windows.Forms.DockStyle.Fill;
      this.map.Draggable = true;
      this.map.Location = new System.Drawing.Point(0, 144);
      this.map.Mode = default(TomShane.Velratec.Map.MapMode);
      this.map.Name = "map";
      this.map.Size = new System.Drawing.Size(812, 323);
      this.map.TabIndex = 2;
      this.map.Zoom = 8;
      // 
      // MapView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(812, 498);
      this.Controls.Add(this.map);
      this.Controls.Add(this.stbMain);
      this.Controls.Add(this.rbcMain);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "MapView";
      this.Ribbon = this.rbcMain;
      this.StatusBar = this.stbMain;
      this.Text = "";
      this.Load += new System.EventHandler(this.MapView_Load);
      ((System.ComponentModel.ISupportInitialize)(this.rbcMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imcSmall)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repDetail)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repOpacity)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repLine)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repZoom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imcLarge)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
