/*
 * Tracks the personal-record history for one RecordTemplate and stores results as RecordItem rows
 * in the template's UnitOfWork. Update reads every Activity, narrows them with the template's
 * filters, and picks the best whole activity or split for the template's Criteria. It then hands
 * that pick to UpdateRecord and prunes stale items in UpdateHistory. GenerateHistory rebuilds the
 * list instead: it deletes the template's items and replays the filtered activities in date order,
 * saving each one that beats the last saved one. During Update, any activity or split already held
 * by a Discarded item is passed over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    class RecordTracker
    {
        /// <summary>
        /// Supplies the filters, criteria, tolerance band and RecordItems used by every method; it
        /// is set once in the constructor.
        /// </summary>
        private RecordTemplate template;
        /// <summary>
        /// Comes from the template's own session, so queried activities and new RecordItems share
        /// one unit of work; the cast throws if that session is not a UnitOfWork.
        /// </summary>
        private UnitOfWork session;
        
        public RecordTracker(RecordTemplate template)
        {
            this.template = template;
            session = (UnitOfWork)template.Session;
        }

        /// <summary>
        /// Removes items that no longer fit the template, and non-discarded items dated after the
        /// current record's activity; Update runs it last so the cutoff uses the record it has just
        /// set.
        /// </summary>
        private void UpdateHistory()
        {
            // Items are collected first and deleted afterwards, so no deletion happens while
            // RecordItems is still being walked.
            var toDelete = new List<RecordItem>();
            foreach (var x in template.RecordItems)
            {
                if (!Validate(x.Activity))
                    toDelete.Add(x);
            }
            var curRec = template.CurrentRecord;
            // With no current record, only the Validate check applies.
            if (curRec != null)
                toDelete.AddRange(template.RecordItems.Where(x => x.State != RecordState.Discarded && x.Activity.Date > curRec.Activity.Date));

            // One item can both fail Validate and fall after the cutoff, so Distinct keeps it from
            // being deleted twice.
            foreach (var x in toDelete.Distinct())
                x.Delete();
        }

        /// <summary>
        /// Repeats FilterData's template filters for one activity. For Distance templates it also
        /// requires the chosen measure to fall inside the tolerance band. Any filter mismatch
        /// returns false at once.
        /// </summary>
        private bool Validate(Activity activity)
        {
            var result = true;
            // This check uses the current culture, while FilterData compares the course with the
            // invariant culture.
            if (!string.IsNullOrEmpty(template.Course) && !template.Course.Equals(activity.Course, StringComparison.CurrentCultureIgnoreCase))
                return false;
            if (template.Category != ActivityCategory.None && template.Category != activity.Category)
                return false;
            if (template.Event != ActivityEvent.None && template.Event != activity.Event)
                return false;
            if (template.Conditions != ActivityConditions.None && template.Conditions != activity.Conditions)
                return false;
            // Both date bounds are inclusive and compare calendar days only; MinValue means the
            // bound is unset.
            if (template.StartDate != DateTime.MinValue && template.StartDate > activity.Date.Date)
                return false;
            if (template.EndDate != DateTime.MinValue && template.EndDate < activity.Date.Date)
                return false;

            // Templates of other types pass as soon as the filters match, and so do Distance
            // templates whose Criteria is none of the four band measures, because result starts as
            // true.
            if (template.Type == RecordType.Distance)
            {
                // The band is Value scaled down and up by Tolerance percent; time criteria compare
                // it against seconds.
                var lo = template.Value * ((100 - template.Tolerance) / 100);
                var hi = template.Value * ((100 + template.Tolerance) / 100);
                if (template.Criteria == RecordCriteria.Distance)
                {
                    if (activity.Distance < lo || activity.Distance > hi)
                        result = false;
                }
                else if (template.Criteria == RecordCriteria.TotalTime)
                {
                    if (activity.TotalTime.TotalSeconds < lo || activity.TotalTime.TotalSeconds > hi)
                        result = false;
                }
                else if (template.Criteria == RecordCriteria.MovingTime)
                {
                    if (activity.MovingTime.TotalSeconds < lo || activity.MovingTime.TotalSeconds > hi)
                        result = false;
                }
                else if (template.Criteria == RecordCriteria.ElevationGain)
                {
                    if (activity.ElevationGain < lo || activity.ElevationGain > hi)
                        result = false;
                }

                // A single split inside the band makes the activity valid even if the whole
                // activity missed the band. If the activity itself passed, result stays true when
                // no split matches.
                if (template.CheckSplits)
                {
                    foreach (var x in activity.ActivitySplits)
                    {
                        if (template.Criteria == RecordCriteria.Distance && x.Distance >= lo && x.Distance <= hi)
                            return true;
                        else if (template.Criteria == RecordCriteria.TotalTime && x.Time.TotalSeconds >= lo && x.Time.TotalSeconds <= hi)
                            return true;
                        else if (template.Criteria == RecordCriteria.MovingTime && x.MovingTime.TotalSeconds >= lo && x.MovingTime.TotalSeconds <= hi)
                            return true;
                        else if (template.Criteria == RecordCriteria.ElevationGain && x.ElevationGain >= lo && x.ElevationGain <= hi)
                            return true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the template's history from scratch. Each valid activity in date order is
        /// scored on its own, and a new Confirmed item is created whenever it beats the previous
        /// one. The saved items therefore form a chain of successive records.
        /// </summary>
        public void GenerateHistory()
        {
            // A null criteria loads every Activity; InTransaction makes XPO evaluate the
            // collection together with the unit of work's uncommitted changes.
            using (var data = new XPCollection<Activity>(PersistentCriteriaEvaluationBehavior.InTransaction, session, null))
            {
                session.Delete(template.RecordItems);
                var filtered = FilterData(data);

                // The best activity and split saved so far; the first valid candidate always
                // becomes a record because minActivity starts as null.
                Activity minActivity = null;
                ActivitySplit minSplit = null;
                foreach (var item in filtered.OrderBy(x => x.Date))
                {
                    if (Validate(item))
                    {
                        // For Distance templates the activity counts only if its own measure is
                        // inside the band; other types hand the activity straight to FindActivity,
                        // which still drops a discarded whole-activity record.
                        var g = template.Type == RecordType.Distance ? FindActivity(new Activity[] { item }.Where(GetActivityConditions())) : FindActivity(new[] { item });
                        // Splits are only considered for Distance templates with CheckSplits on.
                        var h = template.Type == RecordType.Distance && template.CheckSplits ? FindSplit(new[] { item }, GetSplitConditions()) : null;
                        if (g != null || h != null)
                        {
                            // Leaves g as the split's activity and keeps h only when the split
                            // beats the whole activity.
                            AssignParams(ref g, ref h);
                            if (minActivity == null || IsRecord(minActivity, minSplit, g, h))
                            {
                                var record = new RecordItem(session);
                                record.Template = template;
                                record.Activity = g;
                                record.Split = h;
                                record.State = RecordState.Confirmed;

                                minActivity = g;
                                minSplit = h;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tells whether the new candidate strictly beats the old one, so a tie never creates a
        /// record. For Distance and ElevationGain a shorter time wins, and for TotalTime and
        /// MovingTime a longer distance wins. A split's values replace the activity's whenever a
        /// split is present.
        /// </summary>
        private bool IsRecord(Activity oldActivity, ActivitySplit oldSplit, Activity newActivity, ActivitySplit newSplit)
        {
            if (template.Criteria == RecordCriteria.Distance || template.Criteria == RecordCriteria.ElevationGain)
            {
                // Example: an old split of 20:10 against a new whole activity of 19:50 gives 19:50
                // < 20:10, so this returns true.
                if ((newSplit != null ? newSplit.Time : newActivity.TotalTime) < (oldSplit != null ? oldSplit.Time : oldActivity.TotalTime))
                    return true;
            }
            else if (template.Criteria == RecordCriteria.TotalTime || template.Criteria == RecordCriteria.MovingTime)
            {
                if ((newSplit != null ? newSplit.Distance : newActivity.Distance) > (oldSplit != null ? oldSplit.Distance : oldActivity.Distance))
                    return true;
            }
            else
            {
                // Longest and highest criteria compare whole activities only, because no split is
                // ever found for them.
                if (template.Criteria == RecordCriteria.LongestDistance)
                    return newActivity.Distance > oldActivity.Distance;
                else if (template.Criteria == RecordCriteria.LongestTime)
                    return newActivity.TotalTime > oldActivity.TotalTime;
                else if (template.Criteria == RecordCriteria.LongestMovingTime)
                    return newActivity.MovingTime > oldActivity.MovingTime;
                else if (template.Criteria == RecordCriteria.HighestClimb)
                    return newActivity.ElevationGain > oldActivity.ElevationGain;
            }
            return false;
        }

        /// <summary>
        /// Runs a full Update on every RecordTemplate in the session, with notifications shown.
        /// </summary>
        public static void Update(UnitOfWork session)
        {
            using (var templates = new XPCollection<RecordTemplate>(PersistentCriteriaEvaluationBehavior.InTransaction, session, null))
            {
                foreach (var t in templates)
                {
                    // Each template gets its own tracker, so the candidates and pruning for one
                    // template never touch another's items.
                    new RecordTracker(t).Update(false);
                }
            }
        }

        /// <summary>
        /// Finds the best candidate for the template among all filtered activities. It records that
        /// candidate when it is new and then prunes the history. Passing true keeps the alert from
        /// appearing.
        /// </summary>
        public void Update(bool suppressNotification)
        {
            Activity minActivity = null;
            ActivitySplit minSplit = null;
            
            using (var data = new XPCollection<Activity>(PersistentCriteriaEvaluationBehavior.InTransaction, session, null))
            {
                var filtered = FilterData(data);
                // An empty filtered set leaves both candidates null, so no record is written, but
                // the history is still pruned.
                if (filtered.Any())
                {
                    // Distance templates look for the best activity inside the band and, with
                    // CheckSplits on, the best in-band split across every filtered activity; other
                    // types use the whole filtered set.
                    if (template.Type == RecordType.Distance)
                    {
                        var ac = GetActivityConditions();
                        var sc = GetSplitConditions();

                        minActivity = FindActivity(filtered.Where(ac));
                        if (template.CheckSplits)
                        {
                            // The split may belong to a different activity from minActivity;
                            // AssignParams settles which one wins.
                            minSplit = FindSplit(filtered, sc);
                        }
                    }
                    else
                    {
                        minActivity = FindActivity(filtered);
                    }
                }

                if (minActivity != null || minSplit != null)
                {
                    // After this call minActivity is never null, because a lone split brings in
                    // its own activity.
                    AssignParams(ref minActivity, ref minSplit);
                    UpdateRecord(minActivity, minSplit, suppressNotification);
                }
            }

            UpdateHistory();
        }

        /// <summary>
        /// Applies the template's optional filters in memory and returns activities in date order.
        /// An unset field (None, an empty course or MinValue) becomes a pass-through predicate.
        /// </summary>
        private IEnumerable<Activity> FilterData(XPCollection<Activity> data)
        {
            // Each Func is built explicitly so both branches of the conditional have the same
            // delegate type.
            return data.Where(template.Category != ActivityCategory.None ? x => x.Category == template.Category : new Func<Activity, bool>(x => true))
                       .Where(template.Event != ActivityEvent.None ? x => x.Event == template.Event : new Func<Activity, bool>(x => true))
                       .Where(template.Conditions != ActivityConditions.None ? x => x.Conditions == template.Conditions : new Func<Activity, bool>(x => true))
                       .Where(!string.IsNullOrEmpty(template.Course) ? x => !string.IsNullOrEmpty(x.Course) && x.Course.Equals(template.Course, StringComparison.InvariantCultureIgnoreCase) : new Func<Activity, bool>(x => true))
                       .Where(template.StartDate != DateTime.MinValue ? x => x.Date.Date >= template.StartDate : new Func<Activity, bool>(x => true))
                       .Where(template.EndDate != DateTime.MinValue ? x => x.Date.Date <= template.EndDate : new Func<Activity, bool>(x => true))
                       .OrderBy(x => x.Date);
        }

        /// <summary>
        /// Builds an inclusive band predicate on the activity measure named by Criteria, with times
        /// in seconds. Any other criteria gets a predicate that rejects everything.
        /// </summary>
        private Func<Activity, bool> GetActivityConditions()
        {
            var lo = template.Value * ((100 - template.Tolerance) / 100);
            var hi = template.Value * ((100 + template.Tolerance) / 100);
            if (template.Criteria == RecordCriteria.Distance)
                return x => x.Distance >= lo && x.Distance <= hi;
            else if (template.Criteria == RecordCriteria.TotalTime)
                return x => x.TotalTime.TotalSeconds >= lo && x.TotalTime.TotalSeconds <= hi;
            else if (template.Criteria == RecordCriteria.MovingTime)
                return x => x.MovingTime.TotalSeconds >= lo && x.MovingTime.TotalSeconds <= hi;
            else if (template.Criteria == RecordCriteria.ElevationGain)
                return x => x.ElevationGain >= lo && x.ElevationGain <= hi;

            // So a Distance template with a Longest or HighestClimb criteria finds no activity.
            return x => false;
        }

        /// <summary>
        /// Same band as GetActivityConditions, applied to a split's Time, MovingTime, Distance or
        /// ElevationGain.
        /// </summary>
        private Func<ActivitySplit, bool> GetSplitConditions()
        {
            var lo = template.Value * ((100 - template.Tolerance) / 100);
            var hi = template.Value * ((100 + template.Tolerance) / 100);
            if (template.Criteria == RecordCriteria.Distance)
                return x => x.Distance >= lo && x.Distance <= hi;
            else if (template.Criteria == RecordCriteria.TotalTime)
                return x => x.Time.TotalSeconds >= lo && x.Time.TotalSeconds <= hi;
            else if (template.Criteria == RecordCriteria.MovingTime)
                return x => x.MovingTime.TotalSeconds >= lo && x.MovingTime.TotalSeconds <= hi;
            else if (template.Criteria == RecordCriteria.ElevationGain)
                return x => x.ElevationGain >= lo && x.ElevationGain <= hi;
            return x => false;
        }

        /// <summary>
        /// Saves the chosen activity and split as the template's record unless an item for that
        /// exact pair already exists. An existing Discarded item blocks the pair for good. An
        /// existing non-discarded item leaves everything unchanged.
        /// </summary>
        private void UpdateRecord(Activity activity, ActivitySplit split, bool suppressNotification)
        {
            var record = template.RecordItems.FirstOrDefault(x => x.Activity == activity && x.Split == split);
            // A pair the user has marked Discarded is never restored or re-alerted.
            if (record != null && record.Activity == activity && record.Split == split && record.State == RecordState.Discarded)
                return;

            if (record == null)
                record = new RecordItem(session);

            // Only a newly created item reaches this branch, because a found item already matches
            // the pair; so the alert fires once per new record.
            if (record.Activity != activity || record.Split != split)
            {
                record.Template = template;
                record.Activity = activity;
                record.Split = split;
                record.State = RecordState.Confirmed;

                if (template.Notification && !suppressNotification)
                    Context.MainModule.ShowRecordAlert(template.Name, "\r\nYou have set a new personal record! Please go to Records view to confirm the record is valid.");
            }
        }

        /// <summary>
        /// Resolves which candidate becomes the record. A lone split pulls in its own activity.
        /// When both exist, only the better of the two is kept.
        /// </summary>
        private void AssignParams(ref Activity activity, ref ActivitySplit split)
        {
            if (activity != null || split != null)
            {
                if (activity == null && split != null)
                    activity = split.Activity;
                else if (activity != null && split != null)
                {
                    if (template.Criteria == RecordCriteria.Distance || template.Criteria == RecordCriteria.ElevationGain)
                    {
                        // Example: the activity takes 40:00 and the split 39:30, so the split wins
                        // and activity becomes its parent. At 39:30 each the split is dropped,
                        // because ties favour the whole activity.
                        if (activity.TotalTime <= split.Time)
                            split = null;
                        else if (activity.TotalTime > split.Time)
                            activity = split.Activity;
                    }
                    else  if (template.Criteria == RecordCriteria.TotalTime || template.Criteria == RecordCriteria.MovingTime)
                    {
                        // Longer distance wins here, and equal distances again keep the whole
                        // activity.
                        if (activity.Distance >= split.Distance)
                            split = null;
                        else if (activity.Distance < split.Distance)
                            activity = split.Activity;
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the best activity for Criteria after removing those whose whole-activity record
        /// was discarded. It returns null for null or empty input or for an unlisted criteria.
        /// </summary>
        private Activity FindActivity(IEnumerable<Activity> data)
        {
            if (data != null)
            {
                // Only items with no split block the whole activity; a discarded split leaves its
                // activity eligible.
                var discarded = template.RecordItems.Where(x => x.State == RecordState.Discarded && x.Split == null).Select(x => x.Activity);
                data = data.Except(discarded);
                if (data.Any())
                {
                    if (template.Criteria == RecordCriteria.Distance || template.Criteria == RecordCriteria.ElevationGain)
                    {
                        // Aggregate without a seed starts from the first element, and strict
                        // comparisons mean the earliest activity wins ties.
                        return data.Aggregate((min, x) => (min == null || x.TotalTime < min.TotalTime) ? x : min);
                    }
                    else if (template.Criteria == RecordCriteria.TotalTime || template.Criteria == RecordCriteria.MovingTime)
                    {
                        return data.Aggregate((max, x) => (max == null || x.Distance > max.Distance) ? x : max);
                    }
                    else if (template.Criteria == RecordCriteria.LongestDistance)
                    {
                        return data.Aggregate((max, x) => (max == null || x.Distance > max.Distance) ? x : max);
                    }
                    else if (template.Criteria == RecordCriteria.LongestTime)
                    {
                        return data.Aggregate((max, x) => (max == null || x.TotalTime > max.TotalTime) ? x : max);
                    }
                    else if (template.Criteria == RecordCriteria.LongestMovingTime)
                    {
                        return data.Aggregate((max, x) => (max == null || x.MovingTime > max.MovingTime) ? x : max);
                    }
                    else if (template.Criteria == RecordCriteria.HighestClimb)
                    {
                        return data.Aggregate((max, x) => (max == null || x.ElevationGain > max.ElevationGain) ? x : max);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Picks each activity's best split that matches the band and is not discarded, then keeps
        /// the overall best. A later split replaces the current best only when it is strictly
        /// better.
        /// </summary>
        private ActivitySplit FindSplit(IEnumerable<Activity> data, Func<ActivitySplit, bool> conditions)
        {
            ActivitySplit minSplit = null;
            if (data != null && data.Any())
            {
                foreach (var d in data)
                {
                    var splits = d.ActivitySplits.Where(conditions).Where(x => !IsDiscardedSplit(template, x));
                    if (splits != null && splits.Any())
                    {
                        if (template.Criteria == RecordCriteria.Distance || template.Criteria == RecordCriteria.ElevationGain)
                        {
                            // Keeps the running minimum unless x is strictly faster, so the first
                            // of equal times stays.
                            var best = splits.Aggregate((min, x) => min != null && !(x.Time < min.Time) ? min : x);
                            if (minSplit == null || best != null && best.Time < minSplit.Time)
                                minSplit = best;
                        }
                        else if (template.Criteria == RecordCriteria.TotalTime || template.Criteria == RecordCriteria.MovingTime)
                        {
                            // Mirrors the time case and keeps the longest split distance, first
                            // one winning ties.
                            var best = splits.Aggregate((max, x) => max != null && !(x.Distance > max.Distance) ? max : x);
                            if (minSplit == null || best != null && best.Distance > minSplit.Distance)
                                minSplit = best;
                        }
                    }
                }
            }
            return minSplit;
        }

        /// <summary>
        /// True when a Discarded item of this template holds this exact split for its activity.
        /// </summary>
        private bool IsDiscardedSplit(RecordTemplate template, ActivitySplit split)
        {
            return split != null && template.RecordItems.Any(x => x.Activity == split.Activity && x.Split == split && x.State == RecordState.Discarded);
        }
    }
}
