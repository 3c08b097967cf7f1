/*
 * Shows an activity's track on a map as a polyline with start, finish, split, stop and direction
 * markers. The constructor builds start, finish, split and stop markers from the activity's track
 * points, and OnMapAssigned later attaches them to the map and subscribes to its drag-end and
 * resize events. Those events rebuild the direction markers, which depend on the visible map area
 * and zoom. The visibility setters change markers that already exist and store flags that newly
 * built markers copy. Dispose detaches the map handlers and disposes every marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TomShane.Velratec;
using TomShane.Velratec.Map;
using TomShane.Velratec.Core;
using System.Drawing;
using System.Windows.Forms;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    class MapTrack : MapPolyline
    {
        private Activity activity;

        private MapMarker mkStart;
        private MapMarker mkFinish;
        private List<MapMarker> mkSplits = new List<MapMarker>();
        private List<MapMarker> mkStops = new List<MapMarker>();
        private List<MapMarker> mkDirections = new List<MapMarker>();

        private Action unsubscribeMap;
        private bool directionVisible;
        private bool stopsVisible;
        private bool splitsVisible;

        /// <summary>
        /// Start and finish markers exist only when the track has points, so with an empty track
        /// these setters do nothing.
        /// </summary>
        public bool StartVisible { set { if (mkStart != null) { mkStart.Visible = value; } } }
        public bool FinishVisible { set { if (mkFinish != null) { mkFinish.Visible = value; } } }
        public bool SplitsVisible
        {
            set
            {
                foreach (MapMarker mk in mkSplits)
                {
                    mk.Visible = value;
                    splitsVisible = value;
                }
            }
        }
        public bool StopsVisible
        {
            set
            {
                // The markers are touched only when the value actually changes.
                if (stopsVisible != value)
                {
                    stopsVisible = value;
                    foreach (MapMarker mk in mkStops)
                    {
                        mk.Visible = value;
                    }
                }
            }
        }
        public bool DirectionVisible
        {
            set
            {
                if (directionVisible != value)
                {
                    directionVisible = value;
                    foreach (MapMarker mk in mkDirections)
                    {
                        mk.Visible = value;
                    }
                    // When turned off, UpdateDirections returns without work and the hidden
                    // markers are kept. When turned on, markers are rebuilt only if the visible
                    // point count or zoom differs from the cached values.
                    UpdateDirections();
                }
            }
        }
        public Activity Activity { get { return activity; } }

        public MapTrack(Activity activity)
        {
            this.activity = activity;
            SetupMarkers();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Map handlers are removed first so a drag or resize can no longer rebuild
                // direction markers while they are being disposed.
                if (unsubscribeMap != null)
                {
                    unsubscribeMap();
                    unsubscribeMap = null;
                }
                if (mkStart != null)
                {
                    mkStart.Dispose();
                    mkStart = null;
                }
                if (mkFinish != null)
                {
                    mkFinish.Dispose();
                    mkFinish = null;
                }
                for (int i = 0; i < mkSplits.Count; i++)
                {
                    mkSplits[i].Dispose();
                }
                for (int i = 0; i < mkStops.Count; i++)
                {
                    mkStops[i].Dispose();
                }
                for (int i = 0; i < mkDirections.Count; i++)
                {
                    mkDirections[i].Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void SetupMarkers()
        {
            // Start and finish come from the first and last track points. Splits and stops are
            // built here, but direction markers wait until a map is assigned because they need its
            // bounds and zoom.
            List<TrackPoint> pts = activity.TrackPoints.ToList();
            if (pts.Count > 0)
            {
                mkStart = new MapMarker();
                mkStart.ImageUrl = Helpers.GetGeneralMarkerUrl("Start");
                mkStart.Anchor = new Point(10, 28);
                mkStart.Position = pts.First();
                mkFinish = new MapMarker();
                mkFinish.ImageUrl = Helpers.GetGeneralMarkerUrl("Finish");
                mkFinish.Anchor = new Point(10, 28);
                mkFinish.Position = pts.Last();

                UpdateSplits();

                UpdateStops();
            }
        }

        protected override void OnMapAssigned()
        {
            base.OnMapAssigned();
            // Handlers on a previously assigned map are removed before any new ones are added.
            if (unsubscribeMap != null)
            {
                unsubscribeMap();
                unsubscribeMap = null;
            }
            if (Map != null)
            {
                // The lambda captures this map instance, so unsubscribing later targets the map
                // the handlers were added to, even if Map has changed by then.
                var m = Map;
                m.DragEnd += new EventHandler<EventArgs>(tempMap_DragEnd);
                m.Resize += new EventHandler(tempMap_Resize);
                unsubscribeMap = () =>
                {
                    m.DragEnd -= new EventHandler<EventArgs>(tempMap_DragEnd);
                    m.Resize -= new EventHandler(tempMap_Resize);
                };
                foreach (MapMarker mk in mkSplits)
                {
                    mk.Map = Map;
                }
                foreach (MapMarker mk in mkStops)
                {
                    mk.Map = Map;
                }
                UpdateDirections();
                if (mkStart != null) mkStart.Map = Map;
                if (mkFinish != null) mkFinish.Map = Map;
            }
        }

        public void UpdateSplits()
        {
            var pts = activity.TrackPoints;
            double sd = Context.MainModule.SplitDistance;
            // The split distance comes from the main module, and a negative setting is passed to
            // TrackSplits as a flag.
            TrackSplits splits = new TrackSplits(activity, sd, Context.MainModule.SplitDistance < 0);
            // Old split markers are disposed and replaced on every call, so calling this again
            // after the split distance changes is safe.
            foreach (MapMarker mk in mkSplits)
            {
                mk.Dispose();
            }
            mkSplits.Clear();
            foreach (var split in splits.Data)
            {
                MapMarker mk = new MapMarker();
                mk.ImageUrl = Helpers.GetSplitMarkerUrl(split.Split);
                mk.Anchor = new Point(8, 8);
                mk.Position = split.EndPoint;
                // New markers copy the stored flag, so splits rebuilt while hidden stay hidden.
                mk.Visible = splitsVisible;
                mk.ListenToEvents = false;
                if (Map != null) mk.Map = Map;
                mkSplits.Add(mk);
            }
        }

        public void UpdateStops()
        {
            List<StopRecord> spts = new List<StopRecord>();
            TrackPoint stop = null;
            TrackPoint last = null;
            foreach (TrackPoint pt in activity.TrackPoints)
            {
                // A stop point starts a new record if it is the first point. Otherwise the
                // previous point must be moving, and no stop may have been seen yet or the last
                // stop point must be more than 20 GetDistance units away. Consecutive stop points,
                // and a stop run that starts within 20 units of the previous stop, merge into the
                // earlier record.
                if (pt.Stop && (last == null || !last.Stop && (stop == null || Math.Abs(GeoPoint3.GetDistance(stop, pt)) > 20)))
                {
                    stop = pt;
                    spts.Add(new StopRecord(pt, TimeSpan.Zero));
                }
                // Remember the latest stop point, not the first one of the record, so the 20-unit
                // test measures from where the last stop ended.
                if (pt.Stop) stop = pt;
                last = pt;
            }
            int i = 0;
            foreach (StopRecord r in spts)
            {
                // Each record sums the durations of stop points from its own point up to, but not
                // including, the next record's point. For the last record, the end is the final
                // track point. Example: records at No 10 and 50 give the first record stop points
                // 10 to 49.
                TrackPoint next = activity.TrackPoints.Last();
                if (i < spts.Count - 1) next = spts[i + 1].Point;
                r.Duration = TimeSpan.FromSeconds(
                    activity.TrackPoints.Where(x => x.No >= r.Point.No && x.No < next.No && x.Stop).
                        Select(x => x.Duration.TotalSeconds).Sum()
                );
                i++;
            }
            foreach (MapMarker mk in mkStops)
            {
                mk.Dispose();
            }
            mkStops.Clear();
            foreach (StopRecord pt in spts)
            {
                // Stops shorter than 5 seconds get no marker.
                if (pt.Duration >= TimeSpan.FromSeconds(5))
                {
                    MapMarker mk = new MapMarker();
                    mk.ImageUrl = Helpers.GetGeneralMarkerUrl("Stop");
                    mk.Anchor = new Point(8, 8);
                    mk.Position = pt.Point;
                    mk.Visible = stopsVisible;
                    mk.Text = string.Format("{0}: {1}", Global.Strings["MapTrack.Duration"], pt.Duration);
                    // Stop markers listen to events, unlike split and direction markers, and their
                    // text shows the localized label followed by the duration.
                    mk.ListenToEvents = true;
                    if (Map != null) mk.Map = Map;
                    mkStops.Add(mk);
                }
            }
        }

        /// <summary>
        /// Pairs the first track point of a detected stop with its summed duration, which is filled
        /// in after all stops are found.
        /// </summary>
        class StopRecord
        {
            public TrackPoint Point { get; set; }
            public TimeSpan Duration { get; set; }

            public StopRecord(TrackPoint point, TimeSpan duration)
            {
                Point = point;
                Duration = duration;
            }
        }

        void tempMap_DragEnd(object sender, EventArgs e)
        {
            UpdateDirections();
        }

        void tempMap_Resize(object sender, EventArgs e)
        {
            UpdateDirections();
        }

        /// <summary>
        /// Point count and zoom from the last rebuild. Direction markers are rebuilt only when one
        /// of these changes.
        /// </summary>
        private int dirCount;
        private int dirZoom;

        public void UpdateDirections()
        {
            if (Map != null)
            {
                if (directionVisible)
                {
                    GeoBounds bounds = Map.GetBounds();
                    // Returns without changing anything if the map cannot yet report both corners.
                    if (bounds.LeftTop == null || bounds.RightBottom == null) return;
                    // Marker spacing indexed by map zoom, so zoom must lie between 0 and 21. A
                    // zero entry means no direction markers at that zoom.
                    int[] dd = new int[] {
                        0,0,0,0,0,0,100000,60000,35000,20000,10000,6000,3000,1500,750,500,300,150,60,30,0,0
                    };
                    // Keeps track points whose latitude and longitude lie between the values of
                    // the two bound corners.
                    List<TrackPoint> pts = activity.TrackPoints.Where(x =>
                        x.Latitude >= bounds.LeftTop.Latitude && x.Latitude <= bounds.RightBottom.Latitude &&
                        x.Longitude >= bounds.LeftTop.Longitude && x.Longitude <= bounds.RightBottom.Longitude
                    ).ToList();
                    int zoom = this.Map.Zoom;
                    // Dragging without changing the number of visible points or the zoom leaves
                    // the markers as they are.
                    if (pts.Count != dirCount || zoom != dirZoom)
                    {
                        dirCount = pts.Count;
                        dirZoom = zoom;
                        double distance = dd[zoom];
                        // Points are bucketed by how many whole spacings fit into FlatDistance,
                        // and the last point of each bucket is the candidate. Example: with
                        // spacing 500, FlatDistance 1200 falls in bucket 2. The query is lazy and
                        // is only enumerated when distance is greater than 0, so no division by
                        // zero is evaluated.
                        var rec = pts.GroupBy(x => (int)(x.FlatDistance / distance)).Select(g => new { 
                            Index = g.Key, Point = g.Last()
                        });

                        List<MapMarker> mks = new List<MapMarker>();
                        if (distance > 0)
                        {
                            // Existing markers whose point is still a candidate are kept. The rest
                            // are disposed, and at zero spacing all of them are.
                            mks = mkDirections.Where(x => !rec.Select(z => z.Point).Contains(x.Position as TrackPoint)).ToList();
                        }
                        else
                        {
                            mks.AddRange(mkDirections.ToArray());
                        }
                        foreach (MapMarker mk in mks)
                        {
                            mkDirections.Remove(mk);
                            mk.Dispose();
                        }
                        if (distance > 0)
                        {
                            TrackPoint t = null;
                            foreach (var pt in rec)
                            {
                                // Candidates that already have a marker are skipped.
                                if (!mkDirections.Select(x => x.Position).Contains(pt.Point))
                                {
                                    // Skips a candidate whose Distance lies within 0.9 of the
                                    // spacing from the previous candidate. Example: spacing 500,
                                    // previous 1000, current 1400 gives a difference of 400, below
                                    // 450, so there is no marker.
                                    if (t == null || Math.Abs(pt.Point.Distance - t.Distance) > distance * 0.9)
                                    {
                                        MapMarker mk = new MapMarker();
                                        // The marker image is chosen from the point's bearing.
                                        mk.ImageUrl = Helpers.GetDirectionMarkerUrl(pt.Point.Bearing);
                                        mk.Anchor = new Point(10, 10);
                                        mk.Position = pt.Point;
                                        mk.Visible = directionVisible;
                                        mk.ListenToEvents = false;
                                        mk.Map = Map;
                                        mkDirections.Add(mk);
                                    }
                                }
                                // The comparison point advances on every candidate, including
                                // skipped or already-marked ones.
                                t = pt.Point;
                            }
                        }
                    }
                }
            }
        }
    }
}
