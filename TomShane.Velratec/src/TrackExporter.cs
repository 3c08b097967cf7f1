/*
 * Writes one or more activities to disk as XML, as GPX 1.1 tracks, TCX activities or TCX courses.
 * ExportTrack picks GPX or TCX from the file extension, and ExportCourse writes the course form.
 * Each export builds a root element with its namespaces and an author or metadata block, asks a
 * per-activity builder for one child element per activity, then saves the tree through an
 * XmlWriter. The TCX builders group track points into laps by split number and write lap summaries
 * before the points, while the GPX builder puts all points of an activity in one segment. Optional
 * readings such as heart rate, cadence, power, position and altitude are left out when the
 * activity or point marks them as absent.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.IO;
using TomShane.Velratec.Core;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	/// <summary>
	/// Holds no state, so one instance can be reused for any number of exports.
	/// </summary>
	internal class TrackExporter
	{
		public TrackExporter()
		{
		}

		public void ExportTrack(string fileName, List<Activity> activities)
		{
			// The comparison ignores case, so ".TCX" also selects TCX; any other extension,
			// including none, produces GPX.
			string ext = Path.GetExtension(fileName);
			if (ext.ToLower() == ".tcx")
				ExportTcx(fileName, activities);
			else
				ExportGpx(fileName, activities);
		}

		private void ExportGpx(string fileName, List<Activity> activities)
		{
			XNamespace ns = "http://www.topografix.com/GPX/1/1";
			XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
			// Held as an XNamespace only to carry the space-separated namespace and schema-file
			// pairs as one string, which is written out through NamespaceName.
			XNamespace schemaLocation = "http://www.topografix.com/GPX/1/1 http://www.topografix.com/GPX/1/1/gpx.xsd http://www.garmin.com/xmlschemas/TrackPointExtension/v1 http://www.garmin.com/xmlschemas/TrackPointExtensionv1.xsd";
			XNamespace tpx = "http://www.garmin.com/xmlschemas/TrackPointExtension/v1";
			XElement xml = new XElement(ns + "gpx",
							new XAttribute("version", "1.1"),
							new XAttribute("creator", "Velratec"),
							new XAttribute(xsi + "schemaLocation", schemaLocation.NamespaceName),
							new XAttribute("xmlns", ns.NamespaceName),
							new XAttribute(XNamespace.Xmlns + "gpxtpx", tpx.NamespaceName),
							new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
							new XElement(ns + "metadata",
								new XElement(ns + "link",
									new XAttribute("href", "http://www.vendor.example/velratec"),
									new XElement(ns + "text", "Velratec")),
								new XElement(ns + "time", DateTime.UtcNow)));
			
			// Each activity becomes one trk element, appended after metadata so metadata stays
			// first under gpx.
			foreach (Activity act in activities)
				xml.Add(CreateTrackGpx(act, ns, tpx));

			// UTF8Encoding(false) writes no byte-order mark, so the file begins directly with the
			// XML declaration.
			XmlWriterSettings settings = new XmlWriterSettings() { Encoding = new UTF8Encoding(false), Indent = true };
			using (XmlWriter writer = XmlWriter.Create(fileName, settings))
			{
				XDocument xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "no"), xml);
				xDoc.Save(writer);
			}
		}

		private XElement CreateTrackGpx(Activity activity, XNamespace ns, XNamespace tpx)
		{
			bool cadenceAvailable = activity.CadenceAvailable;
			XElement Track = new XElement(ns + "trk",
                            new XElement(ns + "name", Utilities.RemoveDiacritics(activity.Name)),
                            new XElement(ns + "trkseg"));

			// All points go into the single trkseg created above, in the order the activity holds
			// them.
			foreach (TrackPoint tp in activity.TrackPoints)
			{
				Track.Element(ns + "trkseg").Add(new XElement(ns + "trkpt",
													   new XAttribute("lat", Math.Round(tp.Latitude, 8)),
													   new XAttribute("lon", Math.Round(tp.Longitude, 8)),
													   new XElement(ns + "ele", Math.Round(tp.Elevation, 2)),
													   new XElement(ns + "time", tp.Time.ToUniversalTime()),
													   (tp.Temperature != 255 || tp.HeartRate != 0 || cadenceAvailable ?
														new XElement(ns + "extensions",
															new XElement(tpx + "TrackPointExtension",
																(tp.Temperature != 255 ? new XElement(tpx + "atemp", Math.Round(tp.Temperature, 1)) : null),
																(tp.HeartRate != 0 ? new XElement(tpx + "hr", Math.Round(tp.HeartRate, 0)) : null),
																(cadenceAvailable ? new XElement(tpx + "cad", Math.Round(tp.Cadence, 0)) : null))) : null)
                                                       ));
			}
		   return Track;
		}

		private void ExportTcx(string fileName, List<Activity> activities)
		{
			XNamespace ns = "http://www.garmin.com/xmlschemas/TrainingCenterDatabase/v2";
			XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
			XNamespace schemaLocation = "http://www.garmin.com/xmlschemas/TrainingCenterDatabase/v2 http://www.garmin.com/xmlschemas/TrainingCenterDatabasev2.xsd";
			XNamespace tpx = "http://www.garmin.com/xmlschemas/ActivityExtension/v2";

			// Only the product major and minor numbers of the running executable are used; the
			// build parts below are always written as 0.
			FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);

			XElement xml = new XElement(ns + "TrainingCenterDatabase",
							new XAttribute(xsi + "schemaLocation", schemaLocation.NamespaceName),
							new XAttribute("xmlns", ns.NamespaceName),
							new XAttribute(XNamespace.Xmlns + "tpx", tpx.NamespaceName),
							new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
							new XElement(ns + "Activities"),
							new XElement(ns + "Author",
								new XAttribute(xsi + "type", "Application_t"),
								new XElement(ns + "Name", "Velratec"),
								new XElement(ns + "Build",
									new XElement(ns + "Version",
										new XElement(ns + "VersionMajor", fvi.ProductMajorPart),
										new XElement(ns + "VersionMinor", fvi.ProductMinorPart),
										new XElement(ns + "BuildMajor", 0),
										new XElement(ns + "BuildMinor", 0))),
								new XElement(ns + "LangID", "en"),
								new XElement(ns + "PartNumber", "NEO-TRACK-TS")));
			
			foreach (Activity act in activities)
				xml.Element(ns + "Activities").Add(CreateTrackTcx(act, ns, tpx));

			XmlWriterSettings settings = new XmlWriterSettings() { Encoding = new UTF8Encoding(false), Indent = true };
			using (XmlWriter writer = XmlWriter.Create(fileName, settings))
			{
				XDocument xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "no"), xml);
				xDoc.Save(writer);
			}
		}

		private XElement CreateTrackTcx(Activity activity, XNamespace ns, XNamespace tpx)
		{
			bool cadenceAvailable = activity.CadenceAvailable;
			bool positionAvailable = activity.PositionAvailable;
			bool heartRateAvailable = activity.HeartRateAvailable;
			bool powerAvailable = activity.PowerAvailable;
			// Altitude is judged from the data rather than a flag: if every point has elevation 0,
			// no AltitudeMeters elements are written.
			bool altitudeAvailable = (activity.TrackPoints.Any(x => x.Elevation != 0));

			XElement Track = new XElement(ns + "Activity",
							 new XAttribute("Sport", "Biking"),
							 new XElement(ns + "Id", Time.Convert(activity.Date, TimeUnits.Local, TimeUnits.Utc)));

			// Points are sorted by No before grouping, and GroupBy keeps that order inside each
			// group, so each lap's points stay in sequence and the laps come out in ascending
			// split order.
			var splits = activity.TrackPoints.OrderBy(x => x.No).GroupBy(g => g.Split).OrderBy(x => x.Key);
			foreach (var lap in splits)
			{         
				// The lap's distance and time come from the stored split record with the same
				// number, not from the points.
				ActivitySplit split = activity.ActivitySplits.FirstOrDefault(x => x.No == lap.Key);
				double dist = split.Distance;
				double sec = split.Time.TotalSeconds;
				// Energy normally comes from the matching split record, or is 0 when the activity
				// has no split records.
				double enrg = (activity.ActivitySplits.Count > 0 ? activity.ActivitySplits.First(x => x.No == split.No).EnergyBurned : 0);
				// When the activity has a total energy but every split has zero, the total is
				// spread evenly instead. For 1000 over 3 splits each lap gets 333 and split 1 gets
				// the remainder of 1, so the laps still add up to 1000.
				if (activity.EnergyBurned != 0 && activity.ActivitySplits.Sum(x => x.EnergyBurned) == 0)
					if (activity.SplitCount > 0)
					{
						enrg = Math.Round(activity.EnergyBurned / activity.SplitCount, 0);
						if (split.No == 1)
						{
							double corr = activity.EnergyBurned - enrg * activity.SplitCount;
							enrg += corr;
						}
					}

				XElement Lap = new XElement(ns + "Lap",
							new XAttribute("StartTime", new DateTime(Time.Convert(lap.First().Time, TimeUnits.Local, TimeUnits.Utc).Ticks, DateTimeKind.Utc)),
							new XElement(ns + "TotalTimeSeconds", sec),
							new XElement(ns + "DistanceMeters", Math.Round(dist, 2)),
							new XElement(ns + "MaximumSpeed", Math.Round(Speed.Convert(lap.Max(x => x.Speed), Units.InternalSpeed, SpeedUnits.Ms, -1), 6)),
							new XElement(ns + "Calories", Math.Round(enrg, 0)),
							(heartRateAvailable && lap.Any(x => x.HeartRate != 0) ? new XElement(ns + "AverageHeartRateBpm", new XElement(ns + "Value", Math.Round(lap.Where(x => x.HeartRate != 0).Average(x => x.HeartRate), 0))) : null),
							(heartRateAvailable ? new XElement(ns + "MaximumHeartRateBpm", new XElement(ns + "Value", Math.Round(lap.Max(x => x.HeartRate), 0))) : null),
							new XElement(ns + "Intensity", "Active"),
							(cadenceAvailable && lap.Any(x => x.Cadence != 0) ? new XElement(ns + "Cadence", Math.Round(lap.Where(x => x.Cadence != 0).Average(x => x.Cadence), 0)) : null),
							new XElement(ns + "TriggerMethod", "Manual"),
							new XElement(ns + "Track"),
							new XElement(ns + "Extensions",
								(cadenceAvailable ? new XElement(tpx + "LX", new XElement(tpx + "MaxBikeCadence", Math.Round(lap.Max(x => x.Cadence), 0))) : null),
								new XElement(tpx + "LX", new XElement(tpx + "AvgSpeed", (sec > 0 ? Math.Round(dist / sec, 6) : 0)))
							)
						   );
				Track.Add(Lap);
				// Points are added to this Track element, which is already attached to the lap.
				XElement TrackLap = Lap.Element(ns + "Track");

				foreach (TrackPoint tp in lap)
				{
					XElement TrackPoints = new XElement(ns + "Trackpoint",
										   new XElement(ns + "Time", new DateTime(Time.Convert(tp.Time, TimeUnits.Local, TimeUnits.Utc).Ticks, DateTimeKind.Utc)),
										   positionAvailable ? new XElement(ns + "Position",
																new XElement(ns + "LatitudeDegrees", Math.Round(tp.Latitude, 8)),
																new XElement(ns + "LongitudeDegrees", Math.Round(tp.Longitude, 8))) : null,
										   altitudeAvailable ? new XElement(ns + "AltitudeMeters", Math.Round(tp.Elevation, 2)) : null,
										   new XElement(ns + "DistanceMeters", Math.Round(tp.Distance, 2)),
										   tp.HeartRate != 0 ? new XElement(ns + "HeartRateBpm", new XElement(ns + "Value", Math.Round(tp.HeartRate, 0))) : null,
										   cadenceAvailable ? new XElement(ns + "Cadence", Math.Round(tp.Cadence, 0)) : null,
										   new XElement(ns + "Extensions",
												new XElement(tpx + "TPX",
													new XElement(tpx + "Speed", Math.Round(Speed.Convert(tp.Speed, Units.InternalSpeed, SpeedUnits.Ms, -1), 6)),
													powerAvailable ? new XElement(tpx + "Watts", Math.Round(tp.Power, 0)) : null
												)));
					TrackLap.Add(TrackPoints);
				}
			}
			return Track;
		}

		/// <summary>
		/// Produces a TCX file whose Courses element holds one Course per activity; the Folders
		/// element is written empty.
		/// </summary>
		public void ExportCourse(string fileName, List<Activity> activities)
		{
			XNamespace ns = "http://www.garmin.com/xmlschemas/TrainingCenterDatabase/v2";
			XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
			XNamespace schemaLocation = "http://www.garmin.com/xmlschemas/TrainingCenterDatabase/v2 http://www.garmin.com/xmlschemas/TrainingCenterDatabasev2.xsd";

			FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);

			XElement xml = new XElement(ns + "TrainingCenterDatabase",
							new XAttribute(xsi + "schemaLocation", schemaLocation.NamespaceName),
							new XAttribute("xmlns", ns.NamespaceName),
							new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
							new XElement(ns + "Folders"),
							new XElement(ns + "Courses"),
							new XElement(ns + "Author",
								new XAttribute(xsi + "type", "Application_t"),
								new XElement(ns + "Name", "Velratec"),
								new XElement(ns + "Build",
									new XElement(ns + "Version",
										new XElement(ns + "VersionMajor", fvi.ProductMajorPart),
										new XElement(ns + "VersionMinor", fvi.ProductMinorPart),
										new XElement(ns + "BuildMajor", 0),
										new XElement(ns + "BuildMinor", 0))),
								new XElement(ns + "LangID", "en"),
								new XElement(ns + "PartNumber", "NEO-TRACK-TS")));

			foreach (Activity act in activities)
				xml.Element(ns + "Courses").Add(CreateCourse(act, ns));

			XmlWriterSettings settings = new XmlWriterSettings() { Encoding = new UTF8Encoding(false), Indent = true };
			using (XmlWriter writer = XmlWriter.Create(fileName, settings))
			{
				XDocument xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "no"), xml);
				xDoc.Save(writer);
			}
		}

		private XElement CreateCourse(Activity activity, XNamespace ns)
		{
			_ = activity.CadenceAvailable;
			bool positionAvailable = activity.PositionAvailable; 
			_ = activity.HeartRateAvailable;
			bool altitudeAvailable = (activity.TrackPoints.Any(x => x.Elevation != 0));

			// The name has diacritics removed and is cut to at most 15 characters, with the length
			// measured on the original name.
			XElement Course = new XElement(ns + "Course", new XElement(ns + "Name", Utilities.RemoveDiacritics(activity.Name).Substring(0, (activity.Name.Length > 15 ? 15 : activity.Name.Length))));
			var splits = activity.TrackPoints.OrderBy(x => x.No).GroupBy(g => g.Split).OrderBy(x => x.Key);
			foreach (var lap in splits)
			{
				// Each lap summary uses only the first and last points of its split group.
				TrackPoint start = lap.First();
				TrackPoint stop = lap.Last();
				// Distance and time are differences of the cumulative values at the lap ends, so a
				// lap starting at 2000 m and ending at 5000 m reports 3000 m.
				double dist = stop.Distance - start.Distance;
				double sec = (stop.ElapsedTime - start.ElapsedTime).TotalSeconds;
				XElement Lap = new XElement(ns + "Lap",
								 new XElement(ns + "TotalTimeSeconds", sec),
								 new XElement(ns + "DistanceMeters", Math.Round(dist, 2)),
								 positionAvailable ? new XElement(ns + "BeginPosition",
													 new XElement(ns + "LatitudeDegrees", Math.Round(start.Latitude, 8)),
													 new XElement(ns + "LongitudeDegrees", Math.Round(start.Longitude, 8))) : null,
								 altitudeAvailable ? new XElement(ns + "BeginAltitudeMeters", Math.Round(start.Elevation, 2)) : null,
								 positionAvailable ? new XElement(ns + "EndPosition",
													 new XElement(ns + "LatitudeDegrees", Math.Round(stop.Latitude, 8)),
													 new XElement(ns + "LongitudeDegrees", Math.Round(stop.Longitude, 8))) : null,
								 altitudeAvailable ? new XElement(ns + "EndAltitudeMeters", Math.Round(stop.Elevation, 2)) : null,
								 new XElement(ns + "Intensity", "Active"));

				Course.Add(Lap);
			}
			// Unlike the TCX activity, a course keeps its points in one Track after all laps
			// rather than inside each lap.
			XElement Track = new XElement(ns + "Track");
			// Points are taken in the activity's stored order, without the sort by No used for the
			// laps.
			foreach (TrackPoint tp in activity.TrackPoints)
			{
				// Course points carry only time, position, altitude and distance; no heart rate,
				// cadence, speed or power is written.
				XElement TrackPoints = new XElement(ns + "Trackpoint",
									   new XElement(ns + "Time", new DateTime(Time.Convert(tp.Time, TimeUnits.Local, TimeUnits.Utc).Ticks, DateTimeKind.Utc)),
									   positionAvailable ? new XElement(ns + "Position",
															new XElement(ns + "LatitudeDegrees", Math.Round(tp.Latitude, 8)),
															new XElement(ns + "LongitudeDegrees", Math.Round(tp.Longitude, 8))) : null,
									   altitudeAvailable ? new XElement(ns + "AltitudeMeters", Math.Round(tp.Elevation, 2)) : null,
									   new XElement(ns + "DistanceMeters", Math.Round(tp.Distance, 2)));

				Track.Add(TrackPoints);

			}
			Course.Add(Track);
			return Course;
		}
	}
}
