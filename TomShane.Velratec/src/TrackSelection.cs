using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	/// <summary>
	/// A stretch of an activity's track selected in a module; Source is the module that made it.
	/// </summary>
	class TrackSelection
	{
		public object Source { get; private set; }
		public Activity Activity { get; private set; }
		public TrackPoint Start { get; private set; }
		public TrackPoint End { get; private set; }

		/// <summary>
		/// Selection holding only its source; Activity, Start and End stay null.
		/// </summary>
		public TrackSelection(object source)
		{
			Source = source;
		}

		public TrackSelection(object source, Activity activity, TrackPoint start, TrackPoint end) : this(source)
		{
			Activity = activity;
			Start = start;
			End = end;
		}
	}
}
