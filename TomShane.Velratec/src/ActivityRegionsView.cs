/*
 * Edits the activity regions in a dialog: an XPO collection of regions is bound to a grid, and
 * each region can be linked to a weather station picked from a lookup that a weather service fills
 * on demand. Every edit goes through the one UnitOfWork, which ApplyChanges commits; closing
 * without OK reloads changed objects and rolls back. Deleted regions are kept in a list so that,
 * on apply, project activities and the default region option that point to them are cleared first.
 * Stations are grouped by a key built as "EnglishName/City" from a region's country and city, e.g.
 * "France/Lyon".
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using TomShane.Velratec.Core;
using TomShane.Velratec.Model;
using TomShane.Velratec.Weather;

namespace TomShane.Velratec {

    partial class ActivityRegionsView : DialogView {

        /// <summary>
        /// Shared by both collections and by every region or station created or deleted here;
        /// nothing in it is written until CommitChanges in ApplyChanges.
        /// </summary>
        UnitOfWork session = new UnitOfWork();
        XPCollection<ActivityRegion> regions;
        XPCollection<WeatherStation> stations;
        /// <summary>
        /// Maps a region's country Code to the EnglishName used in station keys and service
        /// queries.
        /// </summary>
        List<CountryInfo> countries = Utilities.GetCountryList();
        /// <summary>
        /// Regions deleted since the last apply; ApplyChanges walks them to clear references by Id,
        /// then empties the list.
        /// </summary>
        List<ActivityRegion> removedRegions = new List<ActivityRegion>();
        WeatherService service = new WeatherService(Context.Options.DetectProxy);

        public ActivityRegionsView() {
            InitializeComponent();
            // Changing a row's country or city changes its station key, so RowChanged drops the
            // station already chosen.
            repCountry.EditValueChanged += new EventHandler(RowChanged);
            repCity.EditValueChanged += new EventHandler(RowChanged);
        }

        /// <summary>
        /// The session is disposed after the collections that were created on it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (service != null) {
                    service.Dispose();
                    service = null;
                }
                if (stations != null) {
                    stations.Dispose();
                    stations = null;
                }
                if (regions != null) {
                    regions.Dispose();
                    regions = null;
                }
                if (session != null) {
                    session.Dispose();
                    session = null;
                }
            }
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnLocalizeStrings() {
            base.OnLocalizeStrings();
            Text = this.Strings["View.Title"];
            Caption = this.Strings["View.Caption"];
            Description = this.Strings["View.Description"];
            grvData.ViewCaption = this.Strings["View.Title"];
            btnAdd.Text = this.Strings["Button.Add"];
            btnRemove.Text = this.Strings["Button.Remove"];
        }

        protected override void OnSaveLayout() {
            base.OnSaveLayout();
            LayoutData.SaveLayout(null, "ActivityRegionsView.Grid", grvData);
        }

        protected override void OnLoadLayout() {
            base.OnLoadLayout();
            LayoutData.LoadLayout(null, "ActivityRegionsView.Grid", grvData);
        }

        /// <summary>
        /// Both collections load through the shared session. Countries are looked up by Code and
        /// shown by DisplayName, with the dropdown capped at 20 rows. Stations are bound as whole
        /// objects ("This") and shown by City. SyncControls runs once regions exists, so Remove
        /// reflects the loaded count.
        /// </summary>
        protected override void OnSetupEditors() {
            this.stations = new XPCollection<WeatherStation>(session);
            this.regions = new XPCollection<ActivityRegion>(session);
            Helpers.SetupLookupEdit(ref repCountry, countries, "Code", "DisplayName");
            if (repCountry.DropDownRows > 20) { repCountry.DropDownRows = 20; }
            Helpers.SetupLookupEdit(ref repStation, this.stations, "This", "City");
            grdData.DataSource = this.regions;
            colStationDistance.DisplayFormat.Format = new DistanceFormatter(true);
            SyncControls();
        }

        /// <summary>
        /// Only DialogResult.OK saves; any other close first reloads changed objects from the
        /// store, then rolls back.
        /// </summary>
        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);
            if (DialogResult == DialogResult.OK) {
                ApplyChanges();
            } else {
                // Refresh model from current data store values 
                session.ReloadChangedObjects();
                // Dismiss transaction 
                session.RollbackTransaction();
            }
        }

        /// <summary>
        /// Commits without closing, so later edits in the same dialog start from the saved state.
        /// </summary>
        protected override void OnApplyButtonClick() {
            ApplyChanges();
        }

        /// <summary>
        /// For each removed region, unlinks current-project activities whose Region has the same
        /// Id, and clears the default region option, saving options right away, when it matches.
        /// Then empties the list and commits the session.
        /// </summary>
        void ApplyChanges() {
            foreach (ActivityRegion reg in removedRegions) {
                foreach (Activity act in Context.CurrentProject.Activities.Where(x => x.Region != null && x.Region.Id == reg.Id).ToList()) {
                    act.Region = null;
                }
                if (Context.Options.DefaultActivityRegion != null && Context.Options.DefaultActivityRegion.Id == reg.Id) {
                    Context.Options.DefaultActivityRegion = null;
                    Context.Options.SaveChanges();
                }
            }
            removedRegions.Clear();
            // Save changes to the data store 
            session.CommitChanges();
        }

        private void btnAdd_Click(object sender, EventArgs e) {
            ActivityRegion r = new ActivityRegion(session);
            regions.Add(r);
            SyncControls();
        }

        /// <summary>
        /// On Yes, the focused region is queued for ApplyChanges and marked deleted in the session;
        /// with no focused row only SyncControls runs.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e) {
            if (XtraMessageBox.Show(this, this.Strings["Message.ConfirmDelete"], Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                ActivityRegion reg = (ActivityRegion)grvData.GetFocusedRow();
                if (reg != null) {
                    removedRegions.Add(reg);
                    session.Delete(reg);
                }
                SyncControls();
            }
        }

        /// <summary>
        /// Queries the service with the focused region's country and city, then reconciles stored
        /// stations having this key. Stations whose names the service no longer returns are
        /// unlinked from every region and deleted. Each returned station is matched by key and name
        /// ignoring case, created when absent, and has its details overwritten. Any exception
        /// silently ends the work, keeping changes made so far; the cursor is reset in finally.
        /// </summary>
        void GetStations(string key) {
            this.Cursor = Cursors.WaitCursor;
            try {
                try {
                    ActivityRegion reg = (ActivityRegion)grvData.GetFocusedRow();
                    StationInfoCollection list = service.GetStations(string.Format("{0}/{1}",
                        countries.Find(x => x.Code == reg.Country).EnglishName, reg.City));
                    // Key matching ignores case, but the name check against the service list is an
                    // exact Contains.
                    List<WeatherStation> remove = stations.Where(x =>
                        x.Key.ToLower() == key.ToLower() && !list.Select(z => z.Name).Contains(x.Name)).ToList();
                    foreach (WeatherStation sta in remove) {
                        foreach (ActivityRegion r in regions) {
                            if (r.Station == sta) { r.Station = null; }
                        }
                        stations.Remove(sta);
                        session.Delete(sta);
                    }
                    foreach (StationInfo c in list) {
                        WeatherStation sta = stations.Where(x => x.Key.ToLower() == key.ToLower() && x.Name.ToLower() == c.Name.ToLower()).FirstOrDefault();
                        if (sta == null) {
                            sta = new WeatherStation(session);
                            sta.Key = key;
                            sta.Name = c.Name;
                            stations.Add(sta);
                        }
                        sta.Country = c.Country;
                        sta.State = c.State;
                        sta.City = c.City;
                        sta.Distance = c.Distance;
                        sta.Airport = c.Airport;
                    }
                } catch {
                    // Do not worry if list not received
                }
            } finally {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Hooked to the country and city editors in the constructor; acts on the focused row.
        /// </summary>
        void RowChanged(object sender, EventArgs e) {
            ActivityRegion reg = (ActivityRegion)grvData.GetFocusedRow();
            reg.Station = null;
        }

        /// <summary>
        /// For the station column only, swaps in the grid lookup, filled with just the stations
        /// whose key matches this row's country and city, so the dropdown lists only that region's
        /// stations.
        /// </summary>
        private void grvData_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e) {
            if (e.Column == colStation) {
                ActivityRegion reg = (ActivityRegion)grvData.GetFocusedRow();
                string key = string.Format("{0}/{1}",
                    countries.Find(x => x.Code == reg.Country).EnglishName, reg.City);
                SetupStationLookup(this.stations.Where(x => x.Key.ToLower() == key.ToLower()).ToList());
                e.RepositoryItem = repStationGrid;
            }
        }

        /// <summary>
        /// Plus clears the station, refreshes stations from the service, rebinds repStation and
        /// reopens the editor, which runs grvData_CustomRowCellEditForEditing again to refill the
        /// grid lookup. Delete clears the station and redraws the editor. Combo is left to the
        /// editor.
        /// </summary>
        private void repStation_ButtonClick(object sender, ButtonPressedEventArgs e) {
            ActivityRegion reg = (ActivityRegion)grvData.GetFocusedRow();
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus) {
                reg.Station = null;
                string key = string.Format("{0}/{1}",
                    countries.Find(x => x.Code == reg.Country).EnglishName, reg.City);
                GetStations(key);
                Helpers.SetupLookupEdit(ref repStation, this.stations, "This", "City");
                grvData.ShowEditor();
            } else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) {
                reg.Station = null;
                grvData.RefreshEditor(true);
            }
        }

        /// <summary>
        /// ValueMember "This" makes the edit value the station object itself, the same kind of
        /// value as ActivityRegion.Station.
        /// </summary>
        void SetupStationLookup(System.Collections.IEnumerable data) {
            repStationGrid.DisplayMember = "City";
            repStationGrid.ValueMember = "This";
            repStationGrid.DataSource = data;
            grvStations.BestFitColumns();
        }

        /// <summary>
        /// regions is null until OnSetupEditors runs, so Remove stays disabled until then and while
        /// the collection is empty.
        /// </summary>
        void SyncControls() {
            btnRemove.Enabled = (regions != null && regions.Count > 0);
        }

    }

}
