using System;
using System.Collections.Generic;

namespace TomShane.Velratec
{
	/// <summary>
	/// The points of an activity's track, stored with the activity through TrackConverter.
	/// </summary>
	[Serializable]
	class TrackPointCollection : List<TrackPoint>
	{
		public TrackPointCollection()
		{
		}

		/// <summary>
		/// Pre-sizes the list; CreateActivity passes the source track's point count.
		/// </summary>
		public TrackPointCollection(int capacity) : base(capacity)
		{
		}
	}
}
