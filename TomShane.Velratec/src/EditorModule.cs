/*
 * Edits a working copy of one activity's track points inside a nested XPO unit of work, then
 * either commits it to the parent session or throws it away. When an activity is added,
 * CreateSession opens the nested session, fetches the activity's copy, replaces its points with
 * clones of the original's points, and binds them to the grid, map and chart. The editing commands
 * change those cloned points and set DataChanged, which resyncs the view controls. ApplyChanges
 * recalculates and commits, then rebuilds the session from the original. CreateActivity copies the
 * selected points into a new activity that has its own session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraPrinting;
using TomShane.Velratec.Core;
using TomShane.Velratec.Model;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Selection;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Xpo.DB;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.XtraEditors.Filtering;
using DevExpress.Xpo.Helpers;

namespace TomShane.Velratec
{
    class EditorModule : ActivityDocumentModule
    {
        /// <summary>
        /// Holds the edited copy. Each CreateSession call disposes it and replaces it, and Dispose
        /// releases it.
        /// </summary>
        private NestedUnitOfWork session;
        /// <summary>
        /// Assign it through DataChanged so that the view controls are resynced.
        /// </summary>
        private bool dataChanged;
        
        /// <summary>
        /// activity is the copy that lives in session. originalActivity is the object passed in,
        /// and it is the source every time the session is rebuilt.
        /// </summary>
        private Activity activity;
        private Activity originalActivity;

        private TrackPointCollection data;

        /// <summary>
        /// Snapshots of the copy's capabilities, taken in SetAvailability. DeleteSelected re-reads
        /// the distance and position flags before it recalculates.
        /// </summary>
        private bool distanceAvailable;
        private bool positionAvailable;
        private bool speedAvailable;
       

        public EditorView View
        {
            get { return base.View as EditorView; }
        }

        public Activity Activity
        {
            get { return activity; }
        }

        public NestedUnitOfWork Session
        {
            get { return session; }
        }

        public TrackPointCollection Data
        {
            get { return data; }
        }

        public bool DistanceAvailable
        {
            get { return distanceAvailable; }
        }

        public bool PositionAvailable
        {
            get { return positionAvailable; }
        }

        public bool SpeedAvailable
        {
            get { return speedAvailable; }
        }

        public bool DataChanged
        {
            get { return dataChanged; }
            // The controls are resynced on every assignment, even when the value is unchanged.
            set 
            { 
                dataChanged = value;
                View.SyncControls();
            }
        }

        public EditorModule()
        {
            this.ImageIndex = 9;
            // CreateSession writes Activities[0], so this module works on one activity at a time.
            this.AllowSingleActivity = true;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(session != null)
                {
                    session.Dispose();
                    session = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override void CreateView()
        {
            base.View = new EditorView();
        }

        protected override void OnAddActivity(Activity activity)
        {
            // The original is stored first because ClonePoints reads originalActivity.
            // SetAvailability reads this.activity, which only CreateSession sets, and the base
            // class receives that nested copy rather than the parameter.
            originalActivity = activity;
            CreateSession(activity);
            SetAvailability();
            View.SyncControls();

            base.OnAddActivity(this.activity);
        }

        private void SetAvailability()
        {
            positionAvailable = this.activity.PositionAvailable;
            distanceAvailable = this.activity.DistanceAvailable;
            speedAvailable = this.activity.SpeedAvailable;
        }

        private void CreateSession(Activity original)
        {
            // Disposing the previous session discards any unapplied edits in it.
            if(session != null)
            {
                session.Dispose();
            }
            session = Context.Session.BeginNestedUnitOfWork();

            // Edits go to this session's counterpart of the original, so the parent session only
            // sees them once they are committed.
            this.activity = session.GetNestedObject<Activity>(original);
            // The copy gets new TrackPoint instances, so grid edits never touch the original's
            // point objects.
            ClonePoints();

            data = activity.TrackPoints;
            View.Grid.DataSource = data;
            Activities[0] = activity;
            
            if (View.Map != null)
            {
                // The map and chart are optional; when present, the copy they showed is swapped
                // for the new one.
                View.Map.RemoveActivity(View.Map.Activities.FirstOrDefault());
                View.Map.AddActivity(activity);
            }

            if (View.Chart != null)
            {
                View.Chart.RemoveActivity(View.Chart.Activities.FirstOrDefault());
                View.Chart.AddActivity(activity);
            }

            View.SyncControls();
        }


        protected override void OnRemoveActivity(Activity activity)
        {
            // Unbinds the grid and clears the flag; the DataChanged setter then resyncs the
            // controls.
            View.Grid.DataSource = data = null;
            DataChanged = false;
            base.OnRemoveActivity(activity);
        }

        private void ClonePoints()
        {
            // Requires both activity and originalActivity to be set, which CreateSession does
            // before calling this.
            activity.TrackPoints = new TrackPointCollection();
            foreach (TrackPoint point in originalActivity.TrackPoints)
            {
                activity.TrackPoints.Add(new TrackPoint(point));
            }
        }

        protected override void OnSelectionChanged(TrackSelection selection)
        {
            base.OnSelectionChanged(selection);

            // Only selections raised by other modules are mirrored into the grid; selections whose
            // Source is this module are skipped.
            if (selection != null && selection.Source != this)
            {
                int handle = -1;
                // BeginSelection and EndSelection batch the clear and select steps into a single
                // selection update.
                View.GridView.BeginSelection();
                View.GridView.ClearSelection();

                if (selection != null && selection.Start != null && selection.End != null && selection.Start != selection.End)
                {
                    // Point numbers are passed to GetRowHandle as data-source indexes. This
                    // matches while No equals the point's position in Data, which the renumbering
                    // in RecalculatePoints preserves.
                    int startRow = View.GridView.GetRowHandle(selection.Start.No);
                    int endRow = View.GridView.GetRowHandle(selection.End.No);
                    View.GridView.SelectRows(startRow, endRow);
                }
                else if (selection != null && selection.Start != null)
                {
                    handle = View.GridView.GetRowHandle(selection.Start.No);
                    View.GridView.SelectRow(handle);
                }
                View.GridView.EndSelection();

                // Only a single-point selection scrolls the grid, because a range leaves handle at
                // -1.
                if (handle != -1)
                {
                    View.GridView.MakeRowVisible(handle);
                }
            }
        }

        /// <summary>
        /// With merge set, later points are moved back in time by each deleted point's duration,
        /// closing the gap; without it, their times stay the same.
        /// </summary>
        public void DeleteSelected(bool merge)
        {
            View.BeginUpdate();

            distanceAvailable = this.Activity.DistanceAvailable;
            positionAvailable = this.Activity.PositionAvailable;

            // The point objects are collected before anything is removed, because removing rows
            // changes the grid's row handles.
            int[] handles = View.GridView.GetSelectedRows();

            TrackPointCollection toDelete = new TrackPointCollection();
            foreach (int handle in handles)
            {
                toDelete.Add((TrackPoint)View.GridView.GetRow(handle));
            }

            // Each point is removed first and then recalculated, so its neighbours are found in
            // the already-shortened Data.
            foreach (TrackPoint point in toDelete)
            {
                Data.Remove(point);
                RecalculatePoints(point, distanceAvailable, positionAvailable, merge);
            }

            DateTime date = this.Activity.Date;

            // Keeps the activity's day but takes the time of day of the new first point: a first
            // point at 7:15 moves the start to 7:15 on that day.
            TrackPoint firstPoint = Data.FirstOrDefault();

            if (firstPoint != null)
            {
                date = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
                Activity.Date = date.Add(firstPoint.Time.TimeOfDay);
            }
            UpdateSplits(Activity.TrackPoints);

            View.EndUpdate();

            // Selects the first row after the update and flags the data as changed, which resyncs
            // the controls.
            View.GridView.SelectRow(0);
            DataChanged = true;
            
            if (View.Map != null)
            {
                View.Map.Refresh(RefreshReason.Activity);
            }
            if (View.Chart != null)
            {
                View.Chart.Refresh(RefreshReason.Activity);
            }
        }

        private void RecalculatePoints(TrackPoint point, bool distAvail, bool posAvail, bool merge)
        {
            // Runs after point has been removed from Data, so prev and next are its former
            // neighbours by No.
            TrackPoint prev = Data.LastOrDefault(x => x.No < point.No);
            TrackPoint next = Data.FirstOrDefault(x => x.No > point.No);
            var nextPoints = Data.Where(x => x.No > point.No).OrderBy(x => x.No).ToList();

            if (next != null)
            {
                // toAdd is how much every later cumulative distance must drop. With positions, for
                // example, point.Length 30, next.Length 40 and a new prev-to-next distance of 60
                // give toAdd 10. With distance only, it is the deleted point's length, or next's
                // length when point 0 was removed.
                double toAdd = 0;
                // recalculate distances
                if (distAvail && posAvail != false)
                {
                    // When the first point is removed, there is no prev, so the distance is
                    // measured from next to itself.
                    double nextDistance = GeoPoint3.GetDistance(prev ?? next, next);
                    toAdd = next.Length + point.Length - nextDistance;
                    next.Length = nextDistance;
                }
                else if(distAvail)
                {
                    // in case of distance-based data, only delete
                    toAdd = point.No == 0 ? next.Length : point.Length;
                }

                foreach (TrackPoint nextPoint in nextPoints)
                {
                    // Decrementing keeps the numbers contiguous. With merge and a 5 s Duration, a
                    // later point at 120 s elapsed becomes 115 s.
                    nextPoint.No--;
                    if (merge)
                    {
                        nextPoint.Time = nextPoint.Time.Add(-point.Duration);
                        nextPoint.ElapsedTime = nextPoint.ElapsedTime.Add(-point.Duration);
                    }
                    if (distAvail)
                    {
                        nextPoint.RawDistance -= toAdd;
                        // Cumulative distance is clamped so it never goes below zero.
                        if (nextPoint.RawDistance < 0)
                            nextPoint.RawDistance = 0;
                    }
                }
            }
        }

        public override void Refresh(RefreshReason reason)
        {
            // An activity refresh rebuilds the session from the original, which discards unapplied
            // edits, and drops the activity if the original was deleted.
            if(reason == RefreshReason.Activity)
            {
                CreateSession(originalActivity);
                if (originalActivity.IsDeleted)
                {
                    RemoveActivity(activity);
                }
            }
            // A self refresh or reason 0 only re-reads the grid rows.
            if(reason == RefreshReason.SelfRefresh || reason == 0)
            {
                View.GridView.RefreshData();
            }
            base.Refresh(reason);
        }

        public void ApplyChanges()
        {
            // Recomputes the activity-level values from the edited points before they are
            // committed to the parent session.
            TrackProcessor processor = new TrackProcessor(session);
            processor.RecalcTrack(activity, TrackProcessorMode.ActivityValues);
            
            DataChanged = false;
            try
            {
                session.CommitChanges();
                // The availability flags are re-read only after a successful commit.
                SetAvailability();
            }
            catch
            {
                Cursor.Current = Cursors.Default;
                XtraMessageBox.Show(View, 
                    "Pending changes cannot be applied, data was changed in another editor or module. Track data will be reloaded.",
                    Global.Strings["Error"],
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs after both success and failure: it reloads the committed state, or throws away
            // the edits that failed.
            CreateSession(originalActivity);
        }

        public void CreateActivity()
        {
            // The selected points are copied, so the edited activity's points stay untouched.
            int[] handles = View.GridView.GetSelectedRows();
            TrackPointCollection toDelete = new TrackPointCollection(handles.Length);
            foreach (int handle in handles)
            {
                TrackPoint point = (TrackPoint)View.GridView.GetRow(handle);
                toDelete.Add(new TrackPoint(point));
            }

            int newNo = 0;
            // Renumbers from 0 in original order and shifts distances to start at 0: points 10 to
            // 12 at 500, 520 and 545 become 0 to 2 at 0, 20 and 45.
            double startRaw = toDelete.OrderBy(x => x.No).First().RawDistance;

            TrackPointCollection collection = new TrackPointCollection(toDelete.Count);
            foreach (TrackPoint point in toDelete.OrderBy(x => x.No).ToList())
            {
                point.No = newNo++;
                point.RawDistance -= startRaw;
                collection.Add(point);
            }

            UpdateSplits(collection);

            // The new activity lives in its own nested session, which is committed only when the
            // dialog returns OK; otherwise disposing it discards everything.
            using (var newSession = Context.Session.BeginNestedUnitOfWork())
            {
                Activity newActivity = CloneActivity(newSession, collection, originalActivity);
                newActivity.Project = Context.GetCurrentProject(newSession);

                TrackProcessor processor = new TrackProcessor(newSession);
                processor.RecalcTrack(newActivity, originalActivity.GetProcessorParams());

                using (ActivityView view = new ActivityView(newActivity, newSession))
                {
                    if (DialogResult.OK == view.ShowDialog(View))
                    {
                        newSession.CommitChanges();
                        Context.TriggerObjectChanged();

                        // GetParentObject maps the new activity to its parent-session object
                        // before the nested session is disposed.
                        Context.MainModule.View.Activities.Add(newSession.GetParentObject<Activity>(newActivity));
                    }
                }

            }
        }

        private void UpdateSplits(TrackPointCollection points)
        {
            // Callers may already be inside their own BeginUpdate, so this nests within their
            // update.
            View.BeginUpdate();
            Helpers.UpdateSplits(points);
            View.EndUpdate();
        }

        /// <summary>
        /// Copies the descriptive fields. Region and equipment items are fetched into the target
        /// session with GetNestedObject, equipment links are recreated there, and items that come
        /// back null are skipped.
        /// </summary>
        private Activity CloneActivity(NestedUnitOfWork session, TrackPointCollection points, Activity original)
        {
            Activity newActivity = new Activity(session);
            newActivity.Name = "Part of " + original.Name;
            newActivity.Category = original.Category;
            newActivity.Color = original.Color;
            newActivity.Conditions = original.Conditions;
            newActivity.Date = original.Date;
            newActivity.Description = original.Description;
            newActivity.DeviceData = original.DeviceData;
            newActivity.Event = original.Event;
            newActivity.Notes = original.Notes;
            newActivity.Region = original.Region != null ? session.GetNestedObject<ActivityRegion>(original.Region) : null;
            newActivity.TrackPoints = points;

            // The date is rebuilt from the first point's time of day, as in DeleteSelected.
            DateTime date = newActivity.Date;
            TrackPoint firstPoint = points.FirstOrDefault();

            if (firstPoint != null)
            {
                date = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
                newActivity.Date = date.Add(firstPoint.Time.TimeOfDay);
            }

            foreach (ActivityEquipmentLink link in original.ActivityEquipmentLinks)
            {
                EquipmentItem eq = session.GetNestedObject<EquipmentItem>(link.EquipmentItem);
                if(eq != null)
                {
                    newActivity.ActivityEquipmentLinks.Add(new ActivityEquipmentLink(session) { Activity = newActivity, EquipmentItem = eq });
                }
            }
            return newActivity;
        }

        public void CreateSplit()
        {
            View.BeginUpdate();
            int[] handles = View.GridView.GetSelectedRows();
            foreach (int handle in handles)
            {
                TrackPoint point = (TrackPoint)View.GridView.GetRow(handle);
                // Each selected point gets Split set to Int32.MaxValue before the split values are
                // recomputed across the whole track.
                point.Split = Int32.MaxValue;
            }
            UpdateSplits(Activity.TrackPoints);
            DataChanged = true;
            View.EndUpdate();
        }

        public void SetDistance(double distance)
        {
            // Converts the total to metres and divides it by the span between the earliest and
            // latest Time to get a constant speed. For example, 10000 m over 3600 s gives about
            // 2.78 m/s.
            double dist = Length.Convert(distance, Units.InternalDistance, LengthUnits.M, -1);
            double durs;
            double maxDist;
            
            TimeSpan span = Data.Max(x => x.Time) - Data.Min(x => x.Time);
            durs = span.TotalSeconds;
            maxDist = dist/durs;
          
            View.BeginUpdate();
            foreach(TrackPoint point in Data)
            {
                // Each point's distance becomes its elapsed seconds times that speed, converted
                // back, so a point at 1800 s in the example gets 5000 m.
                point.RawDistance = Length.Convert(point.ElapsedTime.TotalSeconds * maxDist, LengthUnits.M, Units.InternalDistance, -1);
                
            }
            DataChanged = true;
            View.EndUpdate();
        }

        public void SetDistanceWeighted(double distance)
        {
            // Each RawDistance is divided by the largest Distance value and multiplied by
            // distance, which is used without unit conversion: with a maximum of 8, a point at 4
            // gets half of distance.
            double maxDis = Data.Max(x => x.Distance);
            View.BeginUpdate();
            foreach (TrackPoint point in Data)
            {
                double rel = point.RawDistance / maxDis;
                point.RawDistance = rel * distance;
            }
            DataChanged = true;
            View.EndUpdate();
        }

        public void CalculateDistance()
        {
            View.BeginUpdate();
            int[] handles = View.GridView.GetSelectedRows();
            
            // Selected rows are processed in selection order, and each is measured against the
            // point with the next lower No in Data.
            foreach (int handle in handles)
            {
                TrackPoint point = (TrackPoint)View.GridView.GetRow(handle);
                TrackPoint prev = Data.LastOrDefault(x => x.No < point.No);

                // For the first point, prev falls back to the point itself, so with positions its
                // distance stays at its own value plus a zero-length step.
                if (prev == null)
                    prev = point;

                if (PositionAvailable)
                {
                    point.RawDistance = prev.RawDistance + GeoPoint3.GetDistance(prev, point);
                }
                else
                {
                    double m = Speed.Convert(point.RawSpeed, Units.InternalSpeed, SpeedUnits.Ms, -1);
                    point.RawDistance = Length.Convert(point.ElapsedTime.TotalSeconds * m, LengthUnits.M, Units.InternalDistance, -1);
                }
            }
            DataChanged = true;
            View.EndUpdate();
        }
        public void CalculateSpeed()
        {
            View.BeginUpdate();
            int[] handles = View.GridView.GetSelectedRows();
            foreach (int handle in handles)
            {
                TrackPoint point = (TrackPoint)View.GridView.GetRow(handle);
                TrackPoint prev = Data.LastOrDefault(x => x.No < point.No);

                if (prev == null)
                    prev = point;

                // The speed is the distance from prev to point divided by point's Duration; points
                // with zero or negative duration keep their old speed.
                if (point.Duration.TotalSeconds > 0)
                {
                    if (PositionAvailable)
                    {
                        double dist = GeoPoint3.GetDistance(prev, point);
                        point.RawSpeed = Speed.Convert(dist / point.Duration.TotalSeconds, SpeedUnits.Ms, Units.InternalSpeed, -1);
                    }
                    else
                    {
                        // Without positions, the distance comes from the difference in cumulative
                        // RawDistance from the previous point.
                        point.RawSpeed = Speed.Convert((point.RawDistance - prev.RawDistance) / point.Duration.TotalSeconds, SpeedUnits.Ms, Units.InternalSpeed, -1);
                    }
                }
            }
            DataChanged = true;
            View.EndUpdate();
        }
    }

}
