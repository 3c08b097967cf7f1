/*
 * Imports workout recordings from three file formats, builds a SourceTrack for each and passes it
 * to AddTrack. ImportXmlLegacy reads XML with header, samples and Laps sections. It pairs each
 * general sample with its matching GPS sample, converts units, fills gaps and assigns each point
 * to a lap. ImportSdf scans a text file with regular expressions for energy, notes, lap markers
 * and log rows, converts local times to UTC and shares the total energy across laps by time.
 * ImportSte extracts an archive into a fresh temp folder and hands each extracted file to
 * ImportSteTrack.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Xml.Linq;
using System.Linq;
using System.Text;
using TomShane.Velratec.Core;
using System.Text.RegularExpressions;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using TomShane.Velratec.Weather;

namespace TomShane.Velratec
{
    internal partial class TrackImporter
    {
        private void ImportXmlLegacy(ImportFileInfo fileInfo)
        {
            // The fixed culture makes elapsed_time parse with '.' as the decimal separator on any
            // machine.
            CultureInfo culture = new CultureInfo("en-us");
            string xml = File.ReadAllText(fileInfo.FileName);
            // Each of the three sections is parsed as its own document from the text GetSection
            // returns for that name.
            var header = XDocument.Parse(GetSection(xml, "header"));
            var samples = XDocument.Parse(GetSection(xml, "samples"));
            var xlaps = XDocument.Parse(GetSection(xml, "Laps"));

            // Laps are numbered from zero in document order, and EndTime is the lap start plus
            // Duration seconds. First() throws when there is no Laps element.
            var laps = xlaps.Descendants("Laps").First().Descendants("Lap").Select((lap, index) => new
            {
                No = index,
                Time = RoundDateTime((DateTime)lap.Element("DateTime")),
                EndTime = RoundDateTime(((DateTime)lap.Element("DateTime")).AddSeconds((double)lap.Element("Duration")))
            })
            .OrderBy(x => x.No)
            .ToList();

            // This query is deferred and runs once for each ToList below. Fields stay as XElement
            // so they can be null-tested before casting. Every sample needs a numeric type
            // element, or parsing fails. GpsElevation reads the same elevation element as
            // Elevation.
            var xSamples = from x in samples.Descendants("samples").First().Descendants("sample")
                           select (new
                           {
                               Time = x.Element("time"),
                               Temperature = x.Element("temperature"),
                               Distance = x.Element("distance"),
                               Cadence = x.Element("cadence"),
                               HeartRate = x.Element("heartrate"),
                               Speed = x.Element("speed"),
                               ElapsedTime = x.Element("elapsed_time") != null ? Convert.ToDouble(x.Element("elapsed_time").Value, culture) : 0.0d,
                               Elevation = x.Element("elevation"),
                               GpsElevation = x.Element("elevation"),
                               Latitude = x.Element("lat_value"),
                               Longitude = x.Element("long_value"),
                               Type = (SampleType)int.Parse(x.Element("type").Value)
                           });

            var gpsSamples = (from x in xSamples where x.Type == SampleType.Gps select x).ToList();

            var generalSamples = (from x in xSamples where x.Type == SampleType.General select x).ToList();

            // Each general sample is paired with the first GPS sample with the same time text and
            // elapsed time. Gps is null when none matches, and the later reads test for that.
            var data = (from g in generalSamples
                        select new
                        {
                            General = g,
                            Gps = gpsSamples.FirstOrDefault(p => (string)p.Time == (string)g.Time && p.ElapsedTime == g.ElapsedTime)
                        }).ToList();

            SourceTrack track = new SourceTrack();

            track.FileName = Path.GetFileName(fileInfo.FileName);
            track.Description = "";
            track.Points = new List<SourceTrackPoint>();

            var xname = header.Descendants("header").First().Element("Activity");
            // Without an Activity element, the name is generated from the file name.
            track.Name = xname != null ? xname.Value : GenerateTrackName(fileInfo.FileName);

            var xenergy = header.Descendants("header").First().Element("Energy");
            // The header value is divided by 1000 and then treated as kJ; for example, 2500000
            // becomes 2500 kJ before conversion to the internal unit.
            track.TotalEnergy = xenergy != null ? Energy.Convert((double)xenergy / 1000.0d, EnergyUnits.Kj, Units.InternalEnergy) : 0.0d;
            if (laps != null && laps.Count == 1)  // if there's only one lap, use the total energy as this lap's amount
                track.EnergyList.Add(track.TotalEnergy);

            DateTime trackDate = RoundDateTime((DateTime)header.Descendants("header").First().Element("DateTime"));

            double heartrate = 0.0d;
            double offset = 0.0d;

            var firstSample = data.FirstOrDefault(p => p.General != null && p.General.Time != null);
            if (firstSample != null)
                offset = (trackDate - (DateTime)firstSample.General.Time).TotalHours;

            DateTime lastTime = DateTime.MinValue;
            double lastDistance = 0.0d;
            // Allowed gaps in seconds between consecutive points. Speed is kept only when the gap
            // is one of these, and the first point's gap of 0 is among them.
            double[] expectedElapsedTimes = { 0.0d, 1.0d, 2.0d, 9.0d, 10.0d, 11.0d };

            foreach (var p in data)
            {
                SourceTrackPoint point = new SourceTrackPoint();

                // A missing time element falls back to the header date plus elapsed_time seconds.
                // lastTime starts at the first point, so its gap is 0.
                point.Time = RoundDateTime(p.General.Time != null ? (DateTime)p.General.Time : trackDate.AddSeconds(p.General.ElapsedTime));
                if (lastTime == DateTime.MinValue)
                    lastTime = point.Time;
                var elapsed = (point.Time - lastTime).TotalSeconds;

                // The raw value is taken as Kelvin minus 273, so 293 gives 20 °C. A missing
                // temperature becomes 255.
                point.Temperature = p.General.Temperature != null ? Temperature.Convert((double)p.General.Temperature - 273.0d, TemperatureUnits.C, Units.InternalTemperature) : 255.0d;
                point.Distance = p.General.Distance != null ? Length.Convert((double)p.General.Distance, LengthUnits.M, Units.InternalDistance) : 0.0d;
                // Cadence and heart rate are scaled by 60 from per-second values; 2.5 becomes 150
                // bpm.
                point.Cadence = p.General.Cadence != null ? Cadence.Convert((double)p.General.Cadence * 60, CadenceUnits.Rpm, Units.InternalCadence) : 0.0d;
                point.HeartRate = p.General.HeartRate != null ? HeartRate.Convert((double)p.General.HeartRate * 60, HeartRateUnits.Bpm, Units.InternalHeartRate) : 0.0d;
                // Coordinates come only from the paired GPS sample. Without one they are 0.
                point.Latitude = p.Gps != null && p.Gps.Latitude != null ? Utilities.ToDegrees((double)p.Gps.Latitude) : 0.0d;
                point.Longitude = p.Gps != null && p.Gps.Longitude != null ? Utilities.ToDegrees((double)p.Gps.Longitude) : 0.0d;

                if (!expectedElapsedTimes.Contains(elapsed)) ////workaround t6 bug that makes speed and distance disappear on occasioinal samples
                    point.Speed = 0.0d;
                else
                {
                    point.Speed = p.General.Speed != null ? Speed.Convert((double)p.General.Speed, SpeedUnits.Ms, Units.InternalSpeed) : 0.0d;
                    // Distance gained since the previous point. Speed is derived from it only when
                    // the sensor speed is zero and time has passed; 120 m to 150 m over 10 s gives
                    // 3 m/s.
                    double delta = point.Distance - lastDistance;
                    if (delta > 0.0d && point.Speed <= 0.0d && elapsed > 0.0d)    //calculate the speed from the distance only if the sensor gives none
                    {
                        double calcSpeed = delta / elapsed;
                        point.Speed = Speed.Convert(calcSpeed, SpeedUnits.Ms, Units.InternalSpeed);
                    }
                }

                // A zero heart rate takes the last non-zero value, so short dropouts are bridged.
                // A missing first reading stays 0.
                if (point.HeartRate == 0.0d && heartrate != 0.0d)
                    point.HeartRate = heartrate;    //make sure to fill gaps of missing heartrate data
                heartrate = point.HeartRate;

                // General elevation is used unless PreferGpsElevation is set and the GPS pair has
                // an elevation. Otherwise GPS elevation is used, and 0 when neither exists.
                point.Elevation = p.General.Elevation != null && (Context.Options.PreferGpsElevation == false || p.Gps == null || p.Gps.GpsElevation == null) ? Length.Convert((double)p.General.Elevation, LengthUnits.M, Units.InternalElevation)
                                  : p.Gps != null && p.Gps.GpsElevation != null ? Length.Convert((double)p.Gps.GpsElevation, LengthUnits.M, Units.InternalElevation)
                                  : 0.0d;

                // The point belongs to the first lap that ends after it, and Split is that lap's
                // 1-based number. With laps ending 10:05 and 10:12, a 10:07 point gets 2. A 10:13
                // point gets 0 and is dropped. With no laps every point gets 1.
                var lap = laps.FirstOrDefault(x => point.Time < x.EndTime);
                point.Split = laps.Count > 0 && lap != null ? lap.No + 1 : laps.Count > 0 ? 0 : 1;

                if (point.Split > 0)
                    track.Points.Add(point);

                // These update even for dropped points, so the next gap and distance delta are
                // measured from them.
                lastTime = point.Time;
                lastDistance = point.Distance;
            }

            // The track date is the first kept point, not the header date.
            if (track.Points.Count > 0)
                track.Date = track.Points[0].Time;

            track.SyncStamp = fileInfo.SyncStamp;

            AddTrack(track);
        }

        private void ImportSdf(ImportFileInfo fileInfo)
        {
            // British culture makes the dotted dates parse day first.
            CultureInfo culture = new CultureInfo("en-gb");
            string file = File.ReadAllText(fileInfo.FileName);

            double totalEnergy = 0.0d;
            Match energyMatch = new Regex("TOTENERGYCONSUMPTION=(?<Energy>\\d*)").Match(file);
            if (energyMatch != null && energyMatch.Success)
                totalEnergy = Convert.ToDouble(energyMatch.Groups["Energy"].Value, culture);

            SourceTrack track = new SourceTrack();
            track.Points = new List<SourceTrackPoint>();
            track.FileName = Path.GetFileName(fileInfo.FileName);
            track.Name = GenerateTrackName(fileInfo.FileName);
            track.TotalEnergy = totalEnergy;
            track.Description = "";
            // Notes are read from NOTES, then NOTES1 to NOTES9, and appended in that order. Each
            // carriage return in a captured value becomes CRLF.
            for (int i = 0; i < 10; i++)
            {
                Match notesMatch = new Regex(string.Format("NOTES{0}=(?<Notes>.*)", i > 0 ? i.ToString() : "")).Match(file);
                if (notesMatch != null && notesMatch.Success)
                    track.Description += new Regex("\r").Replace(notesMatch.Groups["Notes"].Value, "\r\n");
            }

            // Lap markers are numbered from 1 in file order. Their times have dots swapped for
            // colons and are converted from local time to UTC.
            Regex rLaps = new Regex("\"T6LAP\",(?<Date>[\\d.]*),(?<Time>[\\d.:]*)");
            Dictionary<int, DateTime> laps = new Dictionary<int, DateTime>();
            int lapNo = 1;

            var lapMatches = rLaps.Matches(file);
            foreach (Match match in lapMatches)
            {
                var lapTime = Convert.ToDateTime(match.Groups["Date"].Value, culture);
                lapTime = lapTime.Add(TimeSpan.Parse(match.Groups["Time"].Value.Replace(".", ":"), culture));
                var utcTime = Time.Convert(lapTime, TimeUnits.Local, TimeUnits.Utc);
                laps.Add(lapNo++, utcTime);
            }

            // Whitespace and line breaks are stripped from the pattern, so the layout is only for
            // reading. Fields are positional, and unnamed groups skip columns. HeartRate may
            // repeat zero or more times, and its Value is its last capture.
            Regex rPoints = new Regex(@"""T6LOG"",
                              (?<Date>[\d.]*),
                              (?<Time>[\d.:]*),
                              (?<Elevation>[\d.]*),
                              (?:[\d.]*),
                              (?:[\d.]*),
                              (?:(?<HeartRate>[\d.]*),)*
                              (?:[\d.]*),
                              (?:[\d.]*),
                              (?:[\d.]*),
                              (?:[\d.]*),
                              (?:[\d.]*),
                              (?:[\d.]*),
                              (?:[\d.]*),
                              (?<Distance>[\d.]*),
                              (?<Speed>[\d.]*),
                              (?:[\d.]*),
                              (?<Temperature>[\d.]*)".Replace("\r", "").Replace("\n", "").Replace(" ", ""));
            foreach (Match match in rPoints.Matches(file))
            {
                SourceTrackPoint point = new SourceTrackPoint();

                var pointDateTime = Convert.ToDateTime(match.Groups["Date"].Value, culture);
                pointDateTime = pointDateTime.Add(TimeSpan.Parse(match.Groups["Time"].Value.Replace(".", ":"), culture));
                point.Time = Time.Convert(pointDateTime, TimeUnits.Local, TimeUnits.Utc);
                point.Distance = Convert.ToDouble(match.Groups["Distance"].Value, culture);
                point.Elevation = Convert.ToDouble(match.Groups["Elevation"].Value, culture);
                // A HeartRate group with no captures means the row has no heart rate, so 0 is
                // stored.
                point.HeartRate = match.Groups["HeartRate"].Captures.Count > 0 ? Convert.ToDouble(match.Groups["HeartRate"].Value, culture) : 0.0d;
                point.Speed = Speed.Convert(Convert.ToDouble(match.Groups["Speed"].Value, culture), SpeedUnits.Ms, Units.InternalSpeed);
                // Distance, elevation and temperature are stored as read, and only speed is
                // converted.
                point.Temperature = Convert.ToDouble(match.Groups["Temperature"].Value, culture);

                // A point belongs to the first lap whose marker is at or after its time. After the
                // last marker, the default entry has key 0, so the point goes to the last lap;
                // with no laps it gets 1.
                var split = laps.FirstOrDefault(x => point.Time <= x.Value);
                point.Split = split.Key > 0 ? split.Key : laps.Count > 0 ? laps.Count : 1;

                track.Points.Add(point);
            }

            if (track.Points.Count > 0)
            {
                // Each lap gets a share of the total energy equal to its share of the track's
                // duration. With 600 units over 600 s and markers at 200 s and 500 s, the laps get
                // 200 and 300.
                DateTime startDateTime = track.Points.First().Time;
                var totalDuration = track.Points.Last().Time - track.Points.First().Time;
                double totalSeconds = totalDuration.TotalSeconds;
                double amount = 0.0d;
                foreach (var lap in laps)
                {
                    var lapDuration = lap.Value - startDateTime;
                    double lapSeconds = lapDuration.TotalSeconds - amount;
                    track.EnergyList.Add(totalEnergy * (lapSeconds / totalSeconds));
                    amount += lapSeconds;
                }

                // When every point's distance is zero, the DISTANCE total is spread evenly over
                // time instead.
                if (track.Points.Sum(x => x.Distance) <= 0)
                {
                    Match distanceMatch = new Regex(@"DISTANCE=(?<Distance>\d*)").Match(file);
                    if (distanceMatch != null && distanceMatch.Success)
                    {
                        double totalDistance = Convert.ToDouble(distanceMatch.Groups["Distance"].Value, culture);
                        // Distance per second; 6000 over 1200 s gives 5, so a point 300 s in gets
                        // 1500.
                        double distanceUnit = totalDistance / totalSeconds;

                        for (int i = 0; i < track.Points.Count; i++)
                        {
                            double pointSeconds = (track.Points[i].Time - startDateTime).TotalSeconds;
                            // The point is read, changed and stored back into the list, so the
                            // change holds even if SourceTrackPoint is a value type.
                            var point = track.Points[i];
                            point.Distance = distanceUnit * pointSeconds;
                            track.Points[i] = point;
                        }
                    }
                }
            }

            if (track.Points.Count > 0)
                track.Date = track.Points[0].Time;

            track.SyncStamp = fileInfo.SyncStamp;

            AddTrack(track);
        }

        private void ImportSte(ImportFileInfo fileInfo)
        {
            // A randomly named subfolder of the base temp directory keeps each import's extracted
            // files apart.
            string extractPath = System.IO.Path.Combine(Utilities.GetBaseTempDir(), System.IO.Path.GetRandomFileName());
            List<string> trackList = Helpers.DecompressFiles(fileInfo.FileName, extractPath);

            // Every extracted file is imported with the same fileInfo, so they share its sync
            // stamp and source details.
            foreach (string track in trackList)
            {
                ImportSteTrack(fileInfo, track);
            }
        }
    }
}
