/*
 * Shows each added activity that has device data as a colored track on a map, and lets the user
 * select a span of a track by dragging with the left button. Display settings (weight, opacity,
 * detail, marker visibility) are pushed to every existing track when they change, and are applied
 * to new tracks in OnAddActivity. A press on a track records the nearest track point as the start.
 * Throttled mouse moves then set the end, and SetSelection stores the selection and draws either a
 * dark overlay polyline or a single cursor marker. Adding a track first waits for the map to
 * report that it has loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TomShane.Velratec.Map;
using TomShane.Velratec.Model;
using TomShane.Velratec.Core;
using System.Windows.Forms;
using System.Drawing;

namespace TomShane.Velratec
{
	class MapModule : ActivityDocumentModule
	{
        /// <summary>
        /// Yields null when the base view is not a MapView; the constructor reads View.Map, so a
        /// MapView must already exist by then.
        /// </summary>
        public MapView View
        {
            get
            {
                return base.View as MapView;
            }
        }

        public double LineOpacity
        {
            set
            {
                // The comparison skips touching every track when the same value is assigned again.
                if (opacity != value)
                {
                    opacity = value;

                    foreach (MapTrack track in tracks.Values)
                        track.Opacity = opacity;
                }
            }

            get { return opacity; }
        }

        public int LineWeight
        {
            set
            {
                if (weight != value)
                {
                    weight = value;

                    foreach (MapTrack track in tracks.Values)
                        track.Weight = weight;
                }
            }

            get { return weight; }
        }

        public int Detail
        {
            set
            {
                if (detail != value)
                {
                    detail = value;

                    foreach (MapTrack track in tracks.Values)
                    {
                        // Positions are cleared before the new reduction is added, so old points
                        // don't pile up. UpdatePositions then pushes the new list to the map.
                        track.Positions.Clear();
                        track.Positions.AddRange(Filters.PointReduction(track.Activity, track.Activity.TrackPoints, Filters.GetMapDetail(detail)));

                        track.UpdatePositions();
                    }
                }
            }

            get { return detail; }
        }

        public bool StartVisible
        {
            set
            {
                if (startVisible != value)
                {
                    startVisible = value;

                    foreach (MapTrack track in tracks.Values)
                        track.StartVisible = startVisible;
                }
            }

            get { return startVisible; }
        }

        public bool FinishVisible
        {
            set
            {
                if (finishVisible != value)
                {
                    finishVisible = value;

                    foreach (MapTrack track in tracks.Values)
                        track.FinishVisible = finishVisible;
                }
            }

            get { return finishVisible; }
        }

        public bool SplitsVisible
        {
            set
            {
                if (splitsVisible != value)
                {
                    splitsVisible = value;

                    foreach (MapTrack track in tracks.Values)
                        track.SplitsVisible = splitsVisible;
                }
            }

            get { return splitsVisible; }
        }

        public bool StopsVisible
        {
            set
            {
                if (stopsVisible != value)
                {
                    stopsVisible = value;

                    foreach (MapTrack track in tracks.Values)
                        track.StopsVisible = stopsVisible;
                }
            }

            get { return stopsVisible; }
        }

        public bool DirectionVisible
        {
            set
            {
                if (directionVisible != value)
                {
                    directionVisible = value;

                    foreach (MapTrack track in tracks.Values)
                        track.DirectionVisible = directionVisible;
                }
            }

            get { return directionVisible; }
        }
        #region Fields
        /// <summary>
        /// Holds one track per activity. Lookup by activity is direct, while finding the activity
        /// of a track needs a linear search over the entries.
        /// </summary>
        private Dictionary<Activity, MapTrack> tracks = new Dictionary<Activity, MapTrack>();
		/// <summary>
		/// Time of the last mouse move that did any work; the move handler skips events arriving
		/// within 100 ms of it.
		/// </summary>
		private DateTime timer = DateTime.Now;
		/// <summary>
		/// The same 100 ms throttle, applied to redrawing the selection overlay.
		/// </summary>
		private DateTime selTimer = DateTime.Now;

		/// <summary>
		/// Overlay polyline for a span selection; it is created lazily and disposed whenever the
		/// selection is not a span.
		/// </summary>
		private MapPolyline selTrack;
		private TrackPoint selStart;
		private TrackPoint selEnd;

		/// <summary>
		/// Detail level that Filters.GetMapDetail turns into the point reduction used for every
		/// track.
		/// </summary>
		private int detail = 5;
		private int weight = 3;
		private double opacity = 1;
        private bool startVisible = true;
        private bool finishVisible = true;
        private bool splitsVisible = true;
        private bool stopsVisible = false;
        private bool directionVisible = true;

		/// <summary>
		/// True from a left press on a track until release, leaving the map or a press of another
		/// button; map panning is off while it is true.
		/// </summary>
		private bool mouseDown;
        /// <summary>
        /// Track that received the press; later moves resolve points against this track's activity
        /// even when the pointer is off it.
        /// </summary>
        private MapTrack track;
		private MapMarker cursor;

		/// <summary>
		/// Set by MapLoaded. WaitForLoaded waits on this flag only when connected was true at
		/// construction.
		/// </summary>
		private bool loaded;
        private bool connected;
		#endregion

		#region Constructors
		public MapModule()
		{
			this.ImageIndex = 4;

            connected = Utilities.GetConnectionState();

            // A single cursor marker shared by all tracks, hidden until a one-point selection
            // exists.
            cursor = new MapMarker();
            cursor.ImageUrl = Helpers.GetGeneralMarkerUrl("Cursor");
            cursor.Visible = false;
            cursor.Map = View.Map;
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Gets moves from both the map and every track. It works at most once per 100 ms: with
		/// events at 0, 40 and 120 ms, only 0 and 120 do work, and the timer resets to 120.
		/// </summary>
		private void Map_MouseMove(object sender, MapMouseEventArgs e)
		{
			DateTime time = DateTime.Now;

			if ((time - timer).TotalMilliseconds >= 100)
			{
				timer = time;

				if (mouseDown && e.Button == MouseButtons.Left)
				{
                    // If no entry matches, FirstOrDefault yields a default pair whose Key is null.
                    Activity activity = tracks.Where((x) => x.Value == track).FirstOrDefault().Key;

                    selEnd = FindClosest(activity.TrackPoints, e.Position);

                    // If the start was cleared, the span restarts from the current point.
                    if (selStart == null)
                        selStart = selEnd;

                    // Unlike the press handler, this passes the activity, so DrawSelection draws
                    // the overlay once start and end differ.
                    SetSelection(new TrackSelection(this, activity, selStart, selEnd));
				}
				else if (mouseDown && e.Button != MouseButtons.Left)
					FlagMouseUp();

				// Runs on every throttled move, whether or not a drag is active.
				View.ShowPosition(e.Position);
			}
		}

		/// <summary>
		/// A left press turns off map panning so the drag selects instead of pans, and uses the
		/// nearest track point as both start and end. Any other button cancels the drag and clears
		/// the selection.
		/// </summary>
		private void track_MouseDown(object sender, MapMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				View.Map.Draggable = false;
				mouseDown = true;

				track = (sender as MapTrack);

                Activity activity = tracks.Where((x) => x.Value == track).FirstOrDefault().Key;

                selStart = selEnd = FindClosest(activity.TrackPoints, e.Position);

				// With a null activity, DrawSelection disposes any overlay and shows the cursor at
				// the start point.
				SetSelection(new TrackSelection(this, null, selStart, selEnd));

				cursor.Visible = true;
				cursor.Position = selStart;
			}
			else
			{
				FlagMouseUp();

				SetSelection(new TrackSelection(this, null, null, null));

				cursor.Visible = false;
			}
		}

		private void Map_MouseUp(object sender, MapMouseEventArgs e)
		{
			FlagMouseUp();
		}

		private void Map_MouseLeave(object sender, MapMouseEventArgs e)
		{
			FlagMouseUp();
		}

		/// <summary>
		/// Ends a drag and turns panning back on; the current selection is kept.
		/// </summary>
		private void FlagMouseUp()
		{
			mouseDown = false;
			View.Map.Draggable = true;
		}
		#endregion

		#region Protected methods
		protected override void CreateView()
		{
			// The View getter reads base.View, so it must be assigned before the handlers are
			// attached.
			base.View = new MapView();
			this.View.Map.MouseMove += new EventHandler<MapMouseEventArgs>(Map_MouseMove);
			this.View.Map.MouseUp += new EventHandler<MapMouseEventArgs>(Map_MouseUp);
			this.View.Map.MouseLeave += new EventHandler<MapMouseEventArgs>(Map_MouseLeave);
            this.View.Map.MapLoaded += new EventHandler<EventArgs>(Map_MapLoaded);
		}
        #endregion

        #region Map events
        void Map_MapLoaded(object sender, EventArgs e)
        {
            loaded = true;
        }
        #endregion

		#region Private methods
		/// <summary>
		/// Pumps Windows messages with Application.DoEvents so the map can load and raise MapLoaded
		/// on the UI thread. It returns once the map is loaded and initialized, when not connected,
		/// or silently after 10 seconds, and callers go on either way.
		/// </summary>
		private void WaitForLoaded()
		{
            DateTime d = DateTime.Now;

            while (connected && (!loaded || !View.Map.IsInitialized()))
            {
                Application.DoEvents();

                //Bail after 10 seconds (something is REALLY wrong)
                if ((DateTime.Now - d).TotalSeconds > 10)
                    return;
            }
		}
		#endregion

		#region Public methods
        /// <summary>
        /// Activities without device data are dropped here and never reach the base module.
        /// </summary>
        public override void AddActivity(Activity activity)
        {
            if(activity.DeviceData)
                base.AddActivity(activity);
        }

		protected override void OnAddActivity(Activity activity)
		{
            // Ignores an activity that already has a track, and does nothing while no view exists.
            if(!tracks.ContainsKey(activity) && View != null)
            {
                WaitForLoaded();

                // FitMap runs on the activities known to the base module.
                FitMap();   //HACK: forces map to initialize

                if (activity.DeviceData && View != null)
                {
                    MapTrack track = new MapTrack(activity);
                    tracks.Add(activity, track);

                    track.Color = Color.FromArgb(activity.Color);
                    track.Weight = weight;
                    track.Opacity = opacity;

                    // The track shows reduced points, not the raw track points that FindClosest
                    // searches.
                    track.Positions.AddRange(Filters.PointReduction(activity, activity.TrackPoints, Filters.GetMapDetail(detail)));
                    track.ListenToEvents = true;

                    track.StartVisible = startVisible;
                    track.FinishVisible = finishVisible;
                    track.SplitsVisible = splitsVisible;
                    track.StopsVisible = stopsVisible;
                    track.DirectionVisible = directionVisible;
                    // All settings are applied before the track is attached to the map.
                    track.Map = View.Map;
                    // Track mouse events go to the same handlers as the map, so moving over a
                    // track still extends a drag.
                    track.MouseDown += new EventHandler<MapMouseEventArgs>(track_MouseDown);
                    track.MouseUp += new EventHandler<MapMouseEventArgs>(Map_MouseUp);
                    track.MouseMove += new EventHandler<MapMouseEventArgs>(Map_MouseMove);
                }
            }
		}

		protected override void OnRemoveActivity(Activity activity)
		{
			if (tracks.ContainsKey(activity))
			{
				// A selection on the removed activity is cleared first, so DrawSelection never
				// looks up a track that is no longer in the dictionary.
				if (Selection != null && activity == Selection.Activity)
				{
					SetSelection(new TrackSelection(this));

					cursor.Visible = false;
				}

				tracks[activity].Dispose();
				tracks.Remove(activity);
			}
		}

		/// <summary>
		/// Only recolors an existing track; activities without a track are ignored.
		/// </summary>
		protected override void OnSetActivityColor(Activity activity)
		{
			if (tracks.ContainsKey(activity))
			{
				MapPolyline track = tracks[activity];

				track.Color = Color.FromArgb(activity.Color);
			}
		}

		/// <summary>
		/// Stores the selection and draws it at once.
		/// </summary>
		private void SetSelection(TrackSelection selection)
		{
			Selection = selection;
			DrawSelection(selection);
		}

		/// <summary>
		/// A span needs an activity and two distinct points; it hides the cursor and redraws the
		/// overlay at most every 100 ms. Otherwise the overlay is disposed and the cursor is set.
		/// </summary>
		private void DrawSelection(TrackSelection selection)
		{
            if (selection != null && selection.Activity != null && selection.Start != null && selection.End != null && selection.Start != selection.End)
            {
                if (cursor.Visible)
                    cursor.Visible = false;

                DateTime time = DateTime.Now;

                if ((time - selTimer).TotalMilliseconds >= 100)
                {
                    selTimer = time;

                    MapPolyline track = tracks[selection.Activity];

                    if (selTrack == null)
                        selTrack = CreateSelection();


                    TrackPoint start = selection.Start;
                    TrackPoint end = selection.End;

                    // Puts the points in track order so a backward drag works: a start No of 50
                    // and an end No of 20 become the range 20 to 50.
                    if (start.No > end.No)
                    {
                        start = selection.End;
                        end = selection.Start;
                    }

                    // Takes the track's reduced positions between the two numbers. The exact
                    // endpoints are then added at both ends, because reduction may have dropped
                    // them.
                    List<IGeoPoint3> poss = track.Positions.Cast<TrackPoint>().Where(x => x.No >= start.No && x.No <= end.No).ToList<IGeoPoint3>();

                    poss.Insert(0, start);
                    poss.Add(end);

                    selTrack.Positions.Clear();
                    selTrack.Positions.AddRange(poss);
                    selTrack.UpdatePositions();
                }
            }
            else
            {
                if (selTrack != null)
                {
                    selTrack.Dispose();
                    selTrack = null;
                }

                // The cursor is shown for a start alone or a start equal to the end. It is hidden
                // for a null selection or one with neither point, and left as it is in other
                // cases.
                if (selection != null && selection.Start != null && (selection.End == null || selection.End == selection.Start))
                {
                    cursor.Visible = true;
                    cursor.Position = selection.Start;
                }
                else if (selection == null || (selection != null && selection.Start == selection.End))
                    cursor.Visible = false;
            }
		}
		#endregion

		#region Overriden methods
		protected override void OnSelectionChanged(TrackSelection selection)
		{
			base.OnSelectionChanged(selection);

			DrawSelection(selection);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// The overlay is dark gray and 2 pixels wider than the tracks, using the weight at
		/// creation time. A maximum ZOrder puts it above them, and ListenToEvents is off, where
		/// tracks turn it on.
		/// </summary>
		private MapPolyline CreateSelection()
		{
			return new MapPolyline()
			{
				Color = Color.FromArgb(32, 32, 32),
				Weight = weight + 2,
				ListenToEvents = false,
				ZOrder = short.MaxValue,
                Map = View.Map
			};
		}

		/// <summary>
		/// Linear scan by GetDistance2; the strict comparison keeps the first of equally close
		/// points. Yields null for an empty sequence or when the closest point is not a TrackPoint.
		/// </summary>
		private TrackPoint FindClosest(IEnumerable<IGeoPoint3> points, IGeoPoint3 pos)
		{
			IGeoPoint3 closest = null;
			double minDist = double.MaxValue;
			double dist;

			foreach (IGeoPoint3 point in points)
			{
				dist = GeoPoint3.GetDistance2(point, pos);

				if (dist < minDist)
				{
					closest = point;
					minDist = dist;
				}
			}

			return closest as TrackPoint;
		}

		/// <summary>
		/// Builds a bounding box over all activities: ranges 10–12 and 11–15 in latitude give
		/// 10–15. It then sets the map bounds to that box when a view exists.
		/// </summary>
		public void FitMap()
		{
			if (Activities.Count > 0)
			{
				double minLat = double.MaxValue;
				double minLon = double.MaxValue;
				double maxLat = double.MinValue;
				double maxLon = double.MinValue;

				for (int i = 0; i < Activities.Count; i++)
				{
					if (Activities[i].MinimumLatitude < minLat)
						minLat = Activities[i].MinimumLatitude;
					if (Activities[i].MinimumLongitude < minLon)
						minLon = Activities[i].MinimumLongitude;
					if (Activities[i].MaximumLatitude > maxLat)
						maxLat = Activities[i].MaximumLatitude;
					if (Activities[i].MaximumLongitude > maxLon)
						maxLon = Activities[i].MaximumLongitude;
				}

				GeoPoint3 nw = new GeoPoint3(minLat, minLon);
				GeoPoint3 se = new GeoPoint3(maxLat, maxLon);

                if(View != null)
                    View.Map.SetBounds(nw, se);
			}
		}

		/// <summary>
		/// Uses the same box as FitMap and centers on its midpoint: latitudes 10–15 give 12.5.
		/// Unlike FitMap, it does not check for a null view.
		/// </summary>
		public void CenterMap()
		{
			if (Activities.Count > 0)
			{
				double minLat = double.MaxValue;
				double minLon = double.MaxValue;
				double maxLat = double.MinValue;
				double maxLon = double.MinValue;

				for (int i = 0; i < Activities.Count; i++)
				{
					if (Activities[i].MinimumLatitude < minLat)
						minLat = Activities[i].MinimumLatitude;
					if (Activities[i].MinimumLongitude < minLon)
						minLon = Activities[i].MinimumLongitude;
					if (Activities[i].MaximumLatitude > maxLat)
						maxLat = Activities[i].MaximumLatitude;
					if (Activities[i].MaximumLongitude > maxLon)
						maxLon = Activities[i].MaximumLongitude;
				}

                GeoPoint3 center = new GeoPoint3((maxLat + minLat) / 2, (maxLon + minLon) / 2);
				View.Map.SetCenter(center);
			}
		}
		#endregion

		#region Public methods
        /// <summary>
        /// Recomputes the direction markers of every track after a zoom change.
        /// </summary>
        public void ZoomChanged(int zoom)
        {
            foreach (MapTrack track in tracks.Values)
                track.UpdateDirections();
        }

        /// <summary>
        /// An Activity refresh rebuilds positions and stops, Splits rebuilds splits, and
        /// SelfRefresh rebuilds splits and stops; then the base refresh runs.
        /// </summary>
        public override void Refresh(RefreshReason reason)
		{
			if (reason == RefreshReason.Activity)
            {
                foreach (MapTrack track in tracks.Values)
                {
                    track.Positions.Clear();
                    track.Positions.AddRange(Filters.PointReduction(track.Activity, track.Activity.TrackPoints, Filters.GetMapDetail(detail)));

                    track.UpdatePositions();
                }
            }

            if (reason == RefreshReason.Splits || reason == RefreshReason.SelfRefresh)
                foreach (MapTrack track in tracks.Values)
                    track.UpdateSplits();

            if (reason == RefreshReason.Activity || reason == RefreshReason.SelfRefresh)
                foreach (MapTrack track in tracks.Values)
                    track.UpdateStops();

			base.Refresh(reason);
		}
		#endregion
	}
}
