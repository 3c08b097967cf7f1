/*
 * Turns three kinds of workout export into SourceTrack objects and hands each one to AddTrack: an
 * XML log under a SUUNTO/MSG root, an HRM text file read by one large regular expression, and the
 * first sheet of an xlsx workbook. Each importer converts point times from local to UTC and
 * converts values into the internal units. It then gives each point a Split number by finding the
 * first lap end at or after the point's time. The xlsx path first loads every row into the shared
 * rowCache field, and the header lookups, GetLaps, GetLastRowIndex and all cell reads search that
 * cache, so it must be filled before any of them run. In the sheet, row 2 holds column names, and
 * row 3 holds both the summary values and the first data row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Globalization;
using TomShane.Velratec.Core;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Xml.Linq;
using System.Text.RegularExpressions;

namespace TomShane.Velratec
{
    partial class TrackImporter
    {

        /// <summary>
        /// Reads the XML log into one track: header fields, a lap list built from LAP elements, a
        /// per-lap share of the total energy, one point per SAMPLE, and a linear distance fallback
        /// when the samples carry no distance.
        /// </summary>
        private void ImportSteTrack(ImportFileInfo fileInfo, string file)
        {
            // needed for DateTime conversion and more
            var culture = new CultureInfo("en-gb");

            var doc = XDocument.Load(file);
            // If either the SUUNTO or the MSG element is missing, Element returns null and the
            // chained call throws a NullReferenceException.
            var root = doc.Element("SUUNTO").Element("MSG");

            var track = new SourceTrack();
            track.Points = new List<SourceTrackPoint>();
            track.FileName = Path.GetFileName(fileInfo.FileName);
            track.Name = GetElementValue(root, "LOGTITLE");
            track.Description = GetElementValue(root, "LOGNOTES");
            // A missing TOTENERGYCONSUMPTION element falls back to "0", so TotalEnergy becomes 0.
            track.TotalEnergy = Convert.ToDouble(GetElementValue(root, "TOTENERGYCONSUMPTION", "0"), culture);

            if (String.IsNullOrEmpty(track.Name))
            {
                track.Name = GenerateTrackName(fileInfo.FileName);
            }
            
            // STARTTIME is parsed with the en-gb culture, so day-first dates such as 03/04/2020
            // mean 3 April. The value is then shifted from local time to UTC; every lap end and
            // the distance fallback are measured from it.
            var start = Time.Convert(Convert.ToDateTime(GetElementValue(root, "STARTTIME"), culture), TimeUnits.Local, TimeUnits.Utc);
            // Lap numbers follow document order, and each lap's End is the start plus L_ST
            // seconds. For example, a start of 10:00:00 with L_ST 300 gives an end of 10:05:00;
            // L_SP supplies the lap's own length.
            var laps = root.Descendants("LAP").Select((lap, index) => new
            {
                No = index,
                Duration = TimeSpan.FromSeconds(Convert.ToDouble(GetElementValue(lap, "L_SP", "0"), culture)),
                End = start.AddSeconds(Convert.ToDouble(GetElementValue(lap, "L_ST", "0"), culture))
            }).OrderBy(x => x.No).ToList();

            // The total duration in whole seconds; it divides both the per-lap energy share and
            // the distance fallback.
            var duration = Math.Round(Convert.ToDouble(GetElementValue(root, "DURATION", "0"), culture));

            foreach (var lap in laps)
            {
                var seconds = Math.Round(lap.Duration.TotalSeconds);
                // Each lap gets energy in proportion to its rounded length. For example, 600 total
                // with a duration of 3600 s and a lap of 1800 s adds 300.
                track.EnergyList.Add(track.TotalEnergy * (seconds / duration));
            }

            foreach (var sample in root.Descendants("SAMPLE"))
            {
                var point = new SourceTrackPoint();
                point.Time = Time.Convert(Convert.ToDateTime(GetElementValue(sample, "TM"), culture), TimeUnits.Local, TimeUnits.Utc);
                point.Elevation = Convert.ToDouble(GetElementValue(sample, "ALT", "0"), culture);
                point.HeartRate = Convert.ToDouble(GetElementValue(sample, "HR", "0"), culture);
                point.Speed = Speed.Convert(Convert.ToDouble(GetElementValue(sample, "HS", "0"), culture), SpeedUnits.Ms, Units.InternalSpeed);
                point.Temperature = Convert.ToDouble(GetElementValue(sample, "TEMP", "0"), culture);
                point.Distance = Convert.ToDouble(GetElementValue(sample, "DS", "0"), culture);

                // A sample belongs to the first lap whose end is at or after its time. Samples
                // later than every lap end, or logs with no laps, get split 1.
                var split = laps.FirstOrDefault(x => point.Time <= x.End);
                point.Split = split != null ? split.No + 1 : 1;

                track.Points.Add(point);
            }

            // The fallback runs only when the DS values sum to zero or less. Distance is then
            // spread linearly over time: DISTANCE 3600 with a duration of 1800 s gives 2 per
            // second, so a sample 60 s after the start gets 120.
            if (track.Points.Sum(x => x.Distance) <= 0)
            {
                var totalDistance = Convert.ToDouble(GetElementValue(root, "DISTANCE", "0"), culture);
                var pointDistance = totalDistance / duration;

                for (int i = 0; i < track.Points.Count; i++)
                {
                    var seconds = (track.Points[i].Time - start).TotalSeconds;

                    // Each point is read, changed and written back to the same index in the list.
                    var newPoint = track.Points[i];
                    newPoint.Distance = pointDistance * seconds;
                    track.Points[i] = newPoint;
                }
            }

            if (track.Points.Count > 0)
            {
                // The track date is the first sample's time; with no samples, Date is left unset.
                track.Date = track.Points[0].Time;
            }

            track.SyncStamp = fileInfo.SyncStamp;
            AddTrack(track);
        }

        /// <summary>
        /// Returns the child element's text, or def when the parent or child is missing. An element
        /// that is present but empty yields an empty string, not def.
        /// </summary>
        private string GetElementValue(XElement parent, string element, string def = "")
        {
            var result = def;

            if (parent != null)
            {
                var node = parent.Element(element);

                if (node != null)
                {
                    result = node.Value;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Reads the whole HRM file as text and checks the Version number. One regex match then
        /// supplies the header flags, the start, the length, the interval, the lap rows under
        /// [IntTimes] and the sample rows under [HRData], each as repeated captures. Laps and
        /// samples are read by capture index.
        /// </summary>
        private void ImportHrm(ImportFileInfo fileInfo)
        {
            // finds the file version number
            var verRegEx = new Regex("Version=(?<ver>\\d*)", RegexOptions.IgnoreCase);

            // The first four SMode digits flag speed, cadence, altitude and power, and the eighth
            // selects the unit system. Each [IntTimes] repetition reads one fixed tab-separated
            // lap block, and each [HRData] repetition reads one sample row. Because the data
            // groups can match empty text, every row adds a capture to every group, so Captures[i]
            // of any group refers to row i.
            var ver106RegEx = new Regex(
                "SMode=(?<ftspd>\\d)(?<ftcad>\\d)(?<ftalt>\\d)(?<ftpwr>\\d)\\d\\d\\d(?<euro>\\d)" +
                "[\\s\\S]*" +
                "Date=(?<yr>\\d\\d\\d\\d)(?<mo>\\d\\d)(?<dy>\\d\\d)" +
                "[\\s\\S]*" +
                "StartTime=(?<th>\\d\\d):(?<tm>\\d\\d):(?<ts>\\d\\d)\\.\\d*" +
                "[\\s\\S]*" +
                "Length=(?<lh>\\d\\d):(?<lm>\\d\\d):(?<ls>\\d\\d)\\.\\d*" +
                "[\\s\\S]*" +
                "Interval=(?<int>\\d*)" +
                "[\\s\\S]*" +
                "\\[IntTimes\\][\\s]*((?<lap>\\d\\d:\\d\\d:\\d\\d\\.\\d)\\t(?<laphr>\\d+)" +
                    "\\t(\\d+[\\t\\s]*){6}(?<lapspd>\\d+)\\t(?<lapcad>\\d+)\\t(?<lapalt>[-\\d]+)" +
                    "\\s*(\\d+[\\t\\s]*){6}(?<lapdst>\\d+)\\t(?<lappwr>\\d+)\\t(?<laptmp>\\d+)" +
                    "\\t(\\d+[\\t\\s]*){8})*" +
                "[\\s\\S]*" +
                "\\[HRData\\][\\s]*((?<hr>\\d+)[\\t]*" +
                    "(?<data1>[-\\d]*)[\\t]*" + // unknown but most likely speed
                    "(?<data2>[-\\d]*)[\\t]*" + // unknown but most likely cadence
                    "(?<data3>[-\\d]*)[\\t]*" + // unknown but most likely altitude
                    "(?<data4>[-\\d]*)[\\t]*" + // unknown but most likely power
                    "(?<data5>[-\\d]*)[\\t]*" +
                    "(?<data6>[-\\d]*)[\\s]*)*",

                RegexOptions.IgnoreCase);

            var source = File.ReadAllText(fileInfo.FileName);

            // Version=106 gives 106. When no Version line exists the captured text is empty and
            // Convert.ToInt32 throws a FormatException.
            var ver = Convert.ToInt32(verRegEx.Match(source).Groups["ver"].Value);

            if (ver < 106)
            {
                throw new Exception("Only version 1.06 and newer is supported.");
            }

            // unit
            var rxMode = ver106RegEx.Match(source);

            // Each flag digit becomes true when it is non-zero; it decides whether that channel is
            // read at all.
            var ftspd = Convert.ToBoolean(Convert.ToInt32(rxMode.Groups["ftspd"].Value));
            var ftcad = Convert.ToBoolean(Convert.ToInt32(rxMode.Groups["ftcad"].Value));
            var ftalt = Convert.ToBoolean(Convert.ToInt32(rxMode.Groups["ftalt"].Value));
            var ftpwr = Convert.ToBoolean(Convert.ToInt32(rxMode.Groups["ftpwr"].Value));
            
            // European or American units
            var metric = !Convert.ToBoolean(Convert.ToInt32(rxMode.Groups["euro"].Value));

            // start time
            var startDate =
                Time.Convert(
                    new DateTime(
                        Convert.ToInt32(rxMode.Groups["yr"].Value),
                        Convert.ToInt32(rxMode.Groups["mo"].Value),
                        Convert.ToInt32(rxMode.Groups["dy"].Value),
                        Convert.ToInt32(rxMode.Groups["th"].Value),
                        Convert.ToInt32(rxMode.Groups["tm"].Value),
                        Convert.ToInt32(rxMode.Groups["ts"].Value)),
                    TimeUnits.Local,
                    TimeUnits.Utc);

            // length/duration
            var length = new TimeSpan(Convert.ToInt32(rxMode.Groups["lh"].Value), Convert.ToInt32(rxMode.Groups["lm"].Value), Convert.ToInt32(rxMode.Groups["ls"].Value));

            // recording interval
            var interval = Convert.ToInt32(rxMode.Groups["int"].Value);

            // get speed and altitude values

            var track = new SourceTrack();
            // The HRM header carries no title, so the name is always generated from the file name.
            track.FileName = Path.GetFileName(fileInfo.FileName);
            track.Name = GenerateTrackName(fileInfo.FileName);
            track.Points = new List<SourceTrackPoint>();
            // The date comes from the header's Date and StartTime, not from the first sample.
            track.Date = startDate;

            // Lap end markers, each stored as a point holding its split number, rounded end time
            // and lap temperature.
            var laps = new List<SourceTrackPoint>();

            var lapCount = rxMode.Groups["lap"].Captures.Count;
            var lapNo = 1;
            var distance = 0.0;

            for (int i = 0; i < lapCount; i++)
            {
                // Lap times are offsets from the start such as 00:05:00.0. A lap whose time is
                // already in the list is skipped, and lapNo advances only for laps that are added,
                // so splits stay consecutive from 1.
                var lapTime = startDate.Add(TimeSpan.Parse(rxMode.Groups["lap"].Captures[i].Value));

                if (!laps.Any(x => x.Time == lapTime))
                {
                    // Decimal: 10C = 10.0°C
                    var lapT = Convert.ToDouble(rxMode.Groups["laptmp"].Captures[i].Value);

                    laps.Add(new SourceTrackPoint()
                    {
                        Split = lapNo++,
                        Time = RoundDateTime(lapTime),
                        Temperature = Temperature.Convert(lapT * 0.1, metric ? TemperatureUnits.C : TemperatureUnits.F, Units.InternalTemperature)
                    });
                }
            }


            distance = 0;
            var dataCount = rxMode.Groups["hr"].Captures.Count;
            // Sample columns appear only for enabled channels, so each channel's capture group
            // name is worked out from the flags.
            var speedDataGroup = GetDataGroup(HrmDataType.Speed, ftspd, ftcad, ftalt, ftpwr);
            var elevationDataGroup = GetDataGroup(HrmDataType.Elevation, ftspd, ftcad, ftalt, ftpwr);
            var cadenceDataGroup = GetDataGroup(HrmDataType.Cadence, ftspd, ftcad, ftalt, ftpwr);
            var powerDataGroup = GetDataGroup(HrmDataType.Power, ftspd, ftcad, ftalt, ftpwr);

            for (int i = 0; i < dataCount; i++)
            {
                // Apparently the last time value will be adjusted to the lenght of the exercise
                var time = i < dataCount - 1 ? startDate.AddSeconds(interval * i) : startDate.Add(length);

                // A sample whose time is already taken is dropped.
                if (!track.Points.Any(x => x.Time == time))
                {
                    var hr = Convert.ToInt32(rxMode.Groups["hr"].Captures[i].Value);
                    // Speed is stored in tenths: 253 becomes 25.3 km/h, or mph when the file uses
                    // non-metric units.
                    var spd = ftspd ? Speed.Convert(Convert.ToDouble(rxMode.Groups[speedDataGroup].Captures[i].Value) * 0.1,
                        metric ? SpeedUnits.Kmh : SpeedUnits.Mph, Units.InternalSpeed) : 0;
                    var alt = ftalt ? Length.Convert(Convert.ToDouble(rxMode.Groups[elevationDataGroup].Captures[i].Value),
                                metric ? LengthUnits.M : LengthUnits.Ft, Units.InternalElevation) : 0;
                    var cad = ftcad ? Convert.ToInt32(rxMode.Groups[cadenceDataGroup].Captures[i].Value) : 0;
                    var pwr = ftpwr ? Convert.ToInt32(rxMode.Groups[powerDataGroup].Captures[i].Value) : 0;

                    var point = new SourceTrackPoint();
                    point.Time = time;
                    point.HeartRate = hr;

                    // speed is either distance or speed which are processed into the distance value
                    if (ftspd)
                    {
                        // Distance is a running sum of speed in m/s times the interval. For
                        // example, 36 km/h is 10 m/s, which over a 5 s interval adds 50.
                        distance += Speed.Convert(spd, Units.InternalSpeed, SpeedUnits.Ms) * interval;
                        point.Speed = spd;
                        point.Distance = distance;
                    }

                    if (ftalt)
                    {
                        point.Elevation = alt;
                    }

                    if (ftcad)
                    {
                        point.Cadence = cad;
                    }

                    if (ftpwr)
                    {
                        point.Power = pwr;
                    }

                    // Each sample takes its temperature and split from the first lap ending at or
                    // after it. A lap with Split of zero or below is treated as no lap, so the
                    // point gets split 1 and temperature 255.
                    var lapPoint = laps.FirstOrDefault(x => point.Time <= x.Time);
                    point.Temperature = lapPoint.Split <= 0 ? 255 : lapPoint.Temperature;
                    point.Split = lapPoint.Split <= 0 ? 1 : lapPoint.Split;
                    track.Points.Add(point);
                }
            }

            // Sorting puts the pinned last sample in time order, since start + length can fall
            // before the interval-based times.
            track.Points = track.Points.OrderBy(x => x.Time).ToList();
            track.SyncStamp = fileInfo.SyncStamp;
            AddTrack(track);

         }

        /// <summary>
        /// Returns the name of the regex group holding a channel, which is its base position minus
        /// one for each disabled channel before it. For example, with speed off and cadence on,
        /// Elevation gives 3 − 1 − 0 = 2, so "data2". Speed with its flag off returns "", and
        /// callers read a group only when that channel's flag is set.
        /// </summary>
        private string GetDataGroup(HrmDataType type, bool spd, bool cad, bool ele, bool pwr)
        {
            var dataGroup = -1;

            if (type == HrmDataType.Speed && spd == true)
            {
                dataGroup = 1;
            }
            else if (type == HrmDataType.Cadence)
            {
                dataGroup = 2;

                if (!spd) dataGroup--;
            }
            else if (type == HrmDataType.Elevation)
            {
                dataGroup = 3;

                if (!spd) dataGroup--;
                if (!cad) dataGroup--;
            }
            else if (type == HrmDataType.Power)
            {
                dataGroup = 4;

                if (!spd) dataGroup--;
                if (!cad) dataGroup--;
                if (!ele) dataGroup--;
            }

            if (dataGroup != -1)
            {
                return string.Format("data{0}", dataGroup);
            }

            return "";
        }

        /// <summary>
        /// Opens the workbook read-only and reads only the first sheet. It caches its rows, finds
        /// columns by their row 2 names, reads summary values from row 3, and builds one point per
        /// row from row 3 to the last row holding a LocalTime cell.
        /// </summary>
        private void ImportXlsx(ImportFileInfo fileInfo)
        {
            // open Document
            using (var doc = SpreadsheetDocument.Open(fileInfo.FileName, false))
            {
                Sheet sheet = doc.WorkbookPart.Workbook.Descendants<Sheet>().FirstOrDefault();

                if (sheet == null)
                {
                    throw new Exception("File is empty.");
                }

                WorksheetPart worksheetPart = (WorksheetPart)doc.WorkbookPart.GetPartById(sheet.Id);

                // Every helper below searches this cache, so it must be assigned before the first
                // FindHeaderColumn call.
                rowCache = worksheetPart.Worksheet.Descendants<Row>().ToList();

                // get the column index where the time values are located
                var timeIndex = FindHeaderColumn("LocalTime");
                // Each index is a column letter string, and the code below treats null as that
                // column being absent.
                var eleIndex = FindHeaderColumn("Altitude");
                var disIndex = FindHeaderColumn("Distance");
                var hrIndex = FindHeaderColumn("HeartRate");
                var pwrIndex = FindHeaderColumn("Power");
                var spdIndex = FindHeaderColumn("Speed");
                var tmpIndex = FindHeaderColumn("Temperature");
                var cadIndex = FindHeaderColumn("Cadence");

                // Summary values come from row 3 of their columns; GetHeaderValue returns 0 for a
                // missing column.
                var spdAvg = Speed.Convert(GetHeaderValue("SpeedAvg [km/h]"), SpeedUnits.Kmh, Units.InternalSpeed);
                var totDst = Length.Convert(GetHeaderValue("Distance [m]"), LengthUnits.M, Units.InternalDistance);
                var totEng = Energy.Convert(GetHeaderValue("Calories"), EnergyUnits.Kcal, Units.InternalEnergy);
                var avgCad = Cadence.Convert(GetHeaderValue("CadenceAvg"), CadenceUnits.Rpm, Units.InternalCadence);
                var maxCad = Cadence.Convert(GetHeaderValue("CadenceMax"), CadenceUnits.Rpm, Units.InternalCadence);

                var track = new SourceTrack();
                track.Points = new List<SourceTrackPoint>();

                // Track Description
                var notesIndex = FindHeaderColumn("Notes");
                if (notesIndex != null)
                {
                    // The notes text is read from row 3 of the Notes column.
                    track.Description = GetCellValue<string>(notesIndex, 3);
                }                

                // read start time and lap splits
                var tSI = FindHeaderColumn("StartTime [ISO8601]"); // location of start time local
                // The start time is shifted from local to UTC; GetLaps adds each split offset to
                // it.
                var stt = Time.Convert(GetCellValue<DateTime>(tSI, 3), TimeUnits.Local, TimeUnits.Utc);

                var lapMarkers = GetLaps(stt);
                // With exactly one split marker, the whole energy goes in as a single energy
                // entry.
                if (lapMarkers != null && lapMarkers.Count == 1)
                {
                    track.EnergyList.Add(totEng);
                }

                /* track file names */
                track.FileName = System.IO.Path.GetFileName(fileInfo.FileName);
                track.Name = GenerateTrackName(fileInfo.FileName);

                /* initialise track recording */
                track.Date = stt;
                track.TotalEnergy = totEng;

                /* process the data block */
                var lastRow = GetLastRowIndex(timeIndex);

                // get time from row
                if (timeIndex != null)
                {
                    // Holds the previous point's distance so that a zero distance cell can reuse
                    // it.
                    var prevDst = 0.0;

                    // Data begins at row 3, the same row that holds the summary values.
                    for (int i = 3; i <= lastRow; i++)
                    {
                        var point = new SourceTrackPoint();

                        point.Time = Time.Convert(GetCellValue<DateTime>(timeIndex, i), TimeUnits.Local, TimeUnits.Utc);

                        if (eleIndex != null)
                        {
                            point.Elevation = Length.Convert(GetCellValue<double>(eleIndex, i), LengthUnits.M, Units.InternalElevation);
                        }

                        if (hrIndex != null)
                        {
                            point.HeartRate = HeartRate.Convert(GetCellValue<double>(hrIndex, i), HeartRateUnits.Bpm, Units.InternalHeartRate);
                        }

                        if (tmpIndex != null)
                        {
                            point.Temperature = Temperature.Convert(GetCellValue<double>(tmpIndex, i), TemperatureUnits.C, Units.InternalTemperature);
                        }

                        if (pwrIndex != null)
                        {
                            point.Power = Power.Convert(GetCellValue<double>(pwrIndex, i), PowerUnits.W, Units.InternalPower);
                        }

                        if (cadIndex != null)
                        {
                            point.Cadence = Cadence.Convert(GetCellValue<double>(cadIndex, i), CadenceUnits.Rpm, Units.InternalCadence);
                        }

                        // Without a Cadence column, the first point gets the summary maximum and
                        // every later point the summary average.
                        if (cadIndex == null)
                        {
                            if (i == 3)
                            {
                                point.Cadence = maxCad;
                            }
                            else
                            {
                                point.Cadence = avgCad;  
                            }
                            
                        }

                        if (disIndex != null)
                        {
                            // A zero distance after a non-zero one is replaced by the previous
                            // value, so 1500 followed by 0 stays 1500 and the distance does not
                            // drop to zero.
                            var dst = GetCellValue<double>(disIndex, i) == 0 && prevDst != 0 ? prevDst : GetCellValue<double>(disIndex, i);
                            point.Distance = Length.Convert(dst, LengthUnits.M, Units.InternalDistance);
                        }
                        else
                        {
                            // workaround for when Distance is not available but totalDistance is, to get something on screen
                            // very rough but at least you can then get a broken down estimate for the other columns
                            var duration = track.Points.Any() ? (point.Time - track.Points[0].Time).TotalHours : 0;
                            // The estimate is the hours since the first point times spdAvg, read
                            // as kilometres. For example, an average of 20 after 0.5 h gives 10
                            // km; the first point always gets 0.
                            point.Distance = Length.Convert(spdAvg * duration, LengthUnits.Km, Units.InternalDistance);
                        }

                        if (spdIndex != null)
                        {
                            point.Speed = Speed.Convert(GetCellValue<double>(spdIndex, i), SpeedUnits.Ms, Units.InternalSpeed);
                        }

                        var split = lapMarkers.Select((x, n) => new { Time = x, Index = n }).FirstOrDefault(x => point.Time <= x.Time);
                        // The split is the 1-based position of the first marker at or after the
                        // point's time. Points later than every marker get the marker count, and
                        // no markers gives 1. With markers at 10:05 and 10:10, a point at 10:03
                        // gets 1, one at 10:07 gets 2, and one at 10:12 gets 2.
                        point.Split = lapMarkers.Count > 0 && split != null ? split.Index + 1 : lapMarkers.Count > 0 ? lapMarkers.Count : 1;


                        prevDst = point.Distance;

                        track.Points.Add(point);
                    }

                    if (track.Points.Any())
                    {
                        // The first data row's time replaces the header start time as the track
                        // date.
                        track.Date = track.Points.First().Time;
                    }

                    // The track is added only when a LocalTime column exists; otherwise nothing is
                    // imported.
                    track.SyncStamp = fileInfo.SyncStamp;
                    AddTrack(track);
                }
            } // using
        }

        /// <summary>
        /// Every row 2 cell reading MarkSplitTimeFromStart marks a split, and row 3 of that column
        /// holds its offset in seconds from start. Markers come back in the order of their cells in
        /// the row. First throws when the cache has no row 2.
        /// </summary>
        private List<DateTime> GetLaps(DateTime start)
        {
            var laps = new List<DateTime>();
            var lapMarkers = rowCache.Where(x => x.RowIndex == 2).First().Descendants<Cell>()
                .Where(x => x.CellValue != null && x.CellValue.Text == "MarkSplitTimeFromStart").ToList();

            foreach (var marker in lapMarkers)
            {
                var columnIndex = GetCellColumnIndex(marker);
                var lapSeconds = GetCellValue<double>(columnIndex, 3);
                laps.Add(start.AddSeconds(lapSeconds));
            }

            return laps;
        }

        private int GetLastRowIndex(string timeColumnIndex)
        {
            // Takes the last cell in the given column in cache order, which is document row order,
            // and returns its row number.
            var lastCell = rowCache.SelectMany(x => x.Descendants<Cell>()).Where(x => GetCellColumnIndex(x) == timeColumnIndex).Last();

            return GetCellRowIndex(lastCell);
        }
       

        private string FindHeaderColumn(string text)
        {
            // Matches row 2 cells against the name without regard to case, comparing the stored
            // cell value text directly. A header kept as a shared-string index will not match its
            // name.
            var cell = rowCache.Where(x => x.RowIndex == 2).First().Descendants<Cell>().FirstOrDefault(x => x.CellValue != null
                && x.CellValue.Text.ToLower() == text.ToLower());

            return GetCellColumnIndex(cell);
        }

        private double GetHeaderValue(string header)
        {
            var index = FindHeaderColumn(header);

            if (index != null)
            {
                // The summary value is the cell in the same column on row 3, for example "F3".
                var cell = rowCache.First(x => x.RowIndex == 3).Descendants<Cell>().FirstOrDefault(x => x.CellReference == index + "3");
                return (double)ConvertCellValue(cell, typeof(double));
            }

            return 0;
        }

        private T GetCellValue<T>(string column, int row)
        {
            // Finds the row by RowIndex and the cell by a reference such as "B5". First throws
            // when the row is not in the cache.
            var cell = rowCache.First(x => x.RowIndex == row).Descendants<Cell>().FirstOrDefault(y => y.CellReference == string.Format("{0}{1}", column, row));

            return (T)ConvertCellValue(cell, typeof(T));
        }

        /// <summary>
        /// Dates are parsed with the current culture, doubles with en-us so that "." is the decimal
        /// point, and other types get the raw cell text. A null cell gives null.
        /// </summary>
        private object ConvertCellValue(Cell cell, Type type)
        {
            if (cell != null)
            {
                if (type == typeof(DateTime))
                {
                    return Convert.ToDateTime(cell.CellValue.Text);
                }
                else if (type == typeof(Double))
                {
                    // sets the numeric point symbol to en-US, a fix for users with non-US systems
                    return Convert.ToDouble(cell.CellValue.Text, new CultureInfo("en-us"));
                }
                else
                {
                    return cell.CellValue.Text;
                }
            }

            return null;
        }

        /// <summary>
        /// Keeps only the digits of a reference, so "AB12" gives 12; a null cell or a reference
        /// without digits gives -1.
        /// </summary>
        private int GetCellRowIndex(Cell cell)
        {
            if (cell != null)
            {
                var rowRef = cell.CellReference.Value;
                var rowIndex = "";

                foreach (char c in rowRef)
                {
                    if (char.IsDigit(c))
                    {
                        rowIndex += c;
                    }
                }

                if (!String.IsNullOrEmpty(rowIndex))
                {
                    return Convert.ToInt32(rowIndex);
                }
            }

            return -1;
        }
    }
}
