/*
 * Imports Suunto XML logs: a non-empty lowercase header section sends the file to the legacy
 * reader, and otherwise the Header and Samples sections are parsed. Samples are read in order,
 * with the last GPS position and altitude carried into each timed sample and a split number raised
 * at each lap event. The resulting SourceTrack goes through AddTrack, which appends it to
 * trackData and then raises TrackAdded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Spreadsheet;
using TomShane.Velratec.Core;

namespace TomShane.Velratec
{
	internal partial class TrackImporter
	{
		// kinds of the laps of a Suunto Ambit log
		private static class LapType
		{
			public const int Lap = 0;
			public const int Stop = 1;
		}

		private void AddTrack(SourceTrack track)
		{
			// The track is appended before the event fires, so handlers already find it in
			// trackData.
			trackData.Add(track);

			if (TrackAdded != null)
				TrackAdded(this, track);
		}

		// the column letters of a cell's reference ("AB" of "AB12"), null for no cell
		private string GetCellColumnIndex(Cell cell)
		{
			if (cell == null || cell.CellReference == null)
				return null;

			// For example, "AB12" gives "AB".
			return new string(cell.CellReference.Value.TakeWhile(char.IsLetter).ToArray());
		}

		// Suunto XML: the old Moveslink log (lowercase sections) or a Moveslink 2 log, whose periodic
		// samples hold the sensor values and whose gps samples hold the position
		private void ImportXml(ImportFileInfo fileInfo)
		{
			string xml = File.ReadAllText(fileInfo.FileName);
			if (GetSection(xml, "header") != "")
			{
				ImportXmlLegacy(fileInfo);
				return;
			}

			// Each section is parsed as its own XML document, and its root element is what the
			// lookups below use.
			XElement header = XDocument.Parse(GetSection(xml, "Header")).Root;
			XElement samples = XDocument.Parse(GetSection(xml, "Samples")).Root;

			var track = new SourceTrack();
			track.FileName = Path.GetFileName(fileInfo.FileName);
			track.Description = "";
			track.Points = new List<SourceTrackPoint>();
			track.Name = header.Element("Activity") != null ? header.Element("Activity").Value : GenerateTrackName(fileInfo.FileName);
			track.TotalEnergy = header.Element("Energy") != null ? Energy.Convert((double)header.Element("Energy") / 1000.0, EnergyUnits.Kj, Units.InternalEnergy) : 0;

			double latitude = 0;
			double longitude = 0;
			double gpsElevation = double.NaN;
			// Splits are numbered from 1; a lap event sample only advances the count and carries
			// no data.
			int split = 1;

			foreach (XElement sample in samples.Elements("Sample"))
			{
				if (sample.Element("Events") != null && sample.Element("Events").Element("Lap") != null)
				{
					split++;
					continue;
				}

				if (GetSampleType(sample) == SampleType.Gps)
				{
					// GPS samples only update the running position, so each later point takes the
					// last known values, and points before any GPS sample get 0,0.
					latitude = sample.Element("Latitude") != null ? Utilities.ToDegrees((double)sample.Element("Latitude")) : latitude;
					longitude = sample.Element("Longitude") != null ? Utilities.ToDegrees((double)sample.Element("Longitude")) : longitude;
					gpsElevation = sample.Element("GPSAltitude") != null ? (double)sample.Element("GPSAltitude") : gpsElevation;
					continue;
				}

				if (sample.Element("UTC") == null)
					continue;

				var point = new SourceTrackPoint();
				point.Time = RoundDateTime((DateTime)sample.Element("UTC"));
				point.Latitude = latitude;
				point.Longitude = longitude;
				// The sample temperature is converted from Kelvin to Celsius by subtracting 273.
				point.Temperature = sample.Element("Temperature") != null ? Temperature.Convert((double)sample.Element("Temperature") - 273.0, TemperatureUnits.C, Units.InternalTemperature) : 255;
				point.Distance = sample.Element("Distance") != null ? Length.Convert((double)sample.Element("Distance"), LengthUnits.M, Units.InternalDistance) : 0;
				point.Speed = sample.Element("Speed") != null ? Speed.Convert((double)sample.Element("Speed"), SpeedUnits.Ms, Units.InternalSpeed) : 0;
				// Heart rate and cadence are multiplied by 60 to turn per-second values into
				// per-minute values, e.g. 2.5 gives 150 bpm.
				point.HeartRate = sample.Element("HR") != null ? HeartRate.Convert((double)sample.Element("HR") * 60.0, HeartRateUnits.Bpm, Units.InternalHeartRate) : 0;
				point.Cadence = sample.Element("Cadence") != null ? Cadence.Convert((double)sample.Element("Cadence") * 60.0, CadenceUnits.Rpm, Units.InternalCadence) : 0;

				// The Altitude element is used unless PreferGpsElevation is set and a GPS altitude
				// has been seen; without Altitude, the last GPS altitude is used. For example,
				// with the option on, GPS 120 and Altitude 118 give 120. If neither has a value,
				// the elevation stays NaN and the point gets 0.
				double elevation = sample.Element("Altitude") != null && (!Context.Options.PreferGpsElevation || double.IsNaN(gpsElevation)) ? (double)sample.Element("Altitude") : gpsElevation;
				point.Elevation = double.IsNaN(elevation) ? 0 : Length.Convert(elevation, LengthUnits.M, Units.InternalElevation);
				point.Split = split;

				// Times are rounded first, so samples that round to the same time keep only the
				// first.
				if (!track.Points.Any(x => x.Time == point.Time))
					track.Points.Add(point);
			}

			// Only a log without laps gets an energy entry: its whole total as the single split.
			if (split == 1)
				track.EnergyList.Add(track.TotalEnergy);

			// With no points, Date keeps its default value.
			if (track.Points.Count > 0)
				track.Date = track.Points[0].Time;

			track.SyncStamp = fileInfo.SyncStamp;
			AddTrack(track);
		}
	}
}
