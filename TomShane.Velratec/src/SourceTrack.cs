using System;
using System.Collections.Generic;

namespace TomShane.Velratec
{
	/// <summary>
	/// A track as an importer read it from a file, before it becomes an activity.
	/// </summary>
	class SourceTrack
	{
		/// <summary>
		/// Created with the track, so EnergyList is never null; importers add to it rather than
		/// replace it.
		/// </summary>
		private List<double> energyList = new List<double>();

		public string FileName { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public DateTime Date { get; set; }
		public DateTime SyncStamp { get; set; }
		public string Message { get; set; }
		public SyncStatus Status { get; set; }
		/// <summary>
		/// Starts null; each importer assigns a new list before adding points.
		/// </summary>
		public List<SourceTrackPoint> Points { get; set; }
		public double TotalEnergy { get; set; }

		// energy burned in each lap (split), in the order of the laps
		public List<double> EnergyList
		{
			get { return energyList; }
		}
	}
}
