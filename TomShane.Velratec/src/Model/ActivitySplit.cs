/*
 * Stores one numbered segment of an activity with its own totals. It belongs to the activity
 * through an association and owns its record items.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data;
using DevExpress.Data.Filtering;
namespace TomShane.Velratec.Model {
	[Persistent("ActivitySplits")]
	sealed class ActivitySplit : BaseObject {
		[Association("Activity-ActivitySplit")]
		public Activity Activity {
			get { return activity; }
			set { SetPropertyValue("Activity", ref activity, value); }
		}
		public int No {
			get { return no; }
			set { SetPropertyValue("No", ref no, value); }
		}
		/// <summary>
		/// RawEnergyBurned and EnergyBurned are stored separately, and neither setter derives one
		/// from the other.
		/// </summary>
		public double RawEnergyBurned {
			get { return rawEnergyBurned; }
			set { SetPropertyValue("RawEnergyBurned", ref rawEnergyBurned, value); }
		}
		[LocalizableDisplayName("ActivitySplit.EnergyBurned")]
		public double EnergyBurned {
			get { return energyBurned; }
			set { SetPropertyValue("EnergyBurned", ref energyBurned, value); }
		}
		public TimeSpan Time {
			get { return time; }
			set { SetPropertyValue("Time", ref time, value); }
		}
		public TimeSpan MovingTime {
			get { return movingTime; }
			set { SetPropertyValue("MovingTime", ref movingTime, value); }
		}
		public double Distance {
			get { return distance; }
			set { SetPropertyValue("Distance", ref distance, value); }
		}
		public double ElevationGain {
			get { return elevationGain; }
			set { SetPropertyValue("ElevationGain", ref elevationGain, value); }
		}
		/// <summary>
		/// Aggregated makes the record items part of the split, so deleting the split deletes them
		/// too.
		/// </summary>
		[Association("ActivitySplit-RecordItem", typeof(RecordItem)), Aggregated()]
		public XPCollection<RecordItem> RecordItems {
			get { return GetCollection<RecordItem>("RecordItems"); }
		}
		public ActivitySplit() { }
		public ActivitySplit(Session session) : base(session) { }
		/// <summary>
		/// A new split is numbered 1 unless it is set.
		/// </summary>
		int no = 1;
		Activity activity;
		double rawEnergyBurned;
		double energyBurned;
		TimeSpan time;
		TimeSpan movingTime;
		double distance;
		double elevationGain;
	}
}
