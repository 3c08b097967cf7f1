/*
 * Turns activity files into tracks and hands each track to AddTrack. TCX files are read with LINQ
 * to XML into nested projections of activity, lap, track and trackpoint; each activity becomes one
 * track whose points are converted to internal units and filtered. FIT files go to FitReaderEx,
 * and its result is added only when it is not null. The remaining helpers detect a legacy sample
 * type, round a time to the nearest second and cut a tagged section out of raw text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;

using TomShane.Velratec;
using TomShane.Velratec.Core;
using TomShane.Velratec.Weather;

namespace TomShane.Velratec
{
  internal partial class TrackImporter
  {
    /*-----------------------------------------------------------------
     * TRACK IMPORT BY FILE TYPE
     *---------------------------------------------------------------*/
    private void ImportTcx(ImportFileInfo fileInfo)
    {
      XDocument doc = XDocument.Load(fileInfo.FileName);
      // The default namespace is taken from the root element, so lookups match whatever namespace
      // the file declares; TPX extension fields use the fixed namespace on the next line.
      XNamespace ns = XNamespace.Get(doc.Root.Name.NamespaceName);
      XNamespace tpxns = XNamespace.Get("http://www.garmin.com/xmlschemas/ActivityExtension/v2");
      // The query is deferred and is evaluated while the loops below enumerate it. Child elements
      // stay as XElement rather than being cast here, so a missing child is null and is tested
      // before conversion.
      var data =
         from activity in doc.Descendants(ns + "Activity")
         select new
         {
           Name = (string)activity.Element(ns + "Id"),
           Laps =
  from lap in activity.Descendants(ns + "Lap")
  select new
  {
    // The explicit DateTime cast throws when a lap has no StartTime attribute.
    StartTime = (DateTime)lap.Attribute("StartTime"),
    Energy = lap.Element(ns + "Calories"),
    Tracks =
  from track in lap.Descendants(ns + "Track")
  select new
  {
    Points =
  from point in track.Descendants(ns + "Trackpoint")
  select new
  {
    Position =
 from pos in point.Descendants(ns + "Position")
 select new
 {
   Latitude = pos.Element(ns + "LatitudeDegrees"),
   Longitude = pos.Element(ns + "LongitudeDegrees")
 },
    HeartRate =
 from hr in point.Descendants(ns + "HeartRateBpm")
 select new
 {
   Value = hr.Element(ns + "Value"),
 },
    Extensions =
 from xt in point.Descendants(ns + "Extensions")
 select new
 {
   Tpx =
 from spxt in xt.Descendants(tpxns + "TPX")
 select new
 {
   Speed = spxt.Element(tpxns + "Speed"),
   Power = spxt.Element(tpxns + "Watts"),
   RunCadence = spxt.Element(tpxns + "RunCadence")
 }
 },
    Elevation = point.Element(ns + "AltitudeMeters"),
    Distance = point.Element(ns + "DistanceMeters"),
    Time = point.Element(ns + "Time"),
    Cadence = point.Element(ns + "Cadence")
  }
  }
  }
         };

      foreach (var srcXml in data)
      {
        // Points without a Time element all receive this import-time value, because it is not
        // reassigned later.
        DateTime lastDate = DateTime.Now;
        int split = 0;
        double energy = 0;
        double totalEnergy = 0;
        var track = new SourceTrack();
        track.Points = new List<SourceTrackPoint>();
        track.FileName = Path.GetFileName(fileInfo.FileName);

        foreach (var lap in srcXml.Laps)
        {
          split++;
          // Calories are converted from kcal, and a missing value counts as 0. One entry is still
          // added per lap, so split 1 maps to index 0 of EnergyList.
          energy = lap.Energy != null ? Energy.Convert((double)lap.Energy, EnergyUnits.Kcal, Units.InternalEnergy) : 0;
          totalEnergy += energy;
          track.EnergyList.Add(energy);

          track.Description = "";

          foreach (var srcTrack in lap.Tracks)
          {
            // Position filtering is switched on when at least half of the points carry both
            // coordinates. For example, 6 of 10 points gives 6 >= 5, so it is on.
            int numWithPos = srcTrack.Points.Count(x => x.Position.Count() > 0 && x.Position.FirstOrDefault().Latitude != null && x.Position.FirstOrDefault().Longitude != null);
            bool filterPos = numWithPos >= srcTrack.Points.Count() * 0.5;

            // A missing value falls back to the previous kept point in the same Track element.
            // This starts as a fresh point, so the first gap gets its default values.
            SourceTrackPoint lastTrack = new SourceTrackPoint();
            foreach (var srcPoint in srcTrack.Points)
            {
              var point = new SourceTrackPoint();
              point.Time = srcPoint.Time != null ? ((DateTime)srcPoint.Time) : lastDate;
              point.Temperature = 255.0;
              point.Latitude = srcPoint.Position != null && srcPoint.Position.Count() > 0 && srcPoint.Position.First().Latitude != null ? ((double)srcPoint.Position.First().Latitude) : lastTrack.Latitude;
              point.Longitude = srcPoint.Position != null && srcPoint.Position.Count() > 0 && srcPoint.Position.First().Longitude != null ? ((double)srcPoint.Position.First().Longitude) : lastTrack.Longitude;
              point.Elevation = srcPoint.Elevation != null ? Length.Convert((double)srcPoint.Elevation, LengthUnits.M, Units.InternalElevation) : lastTrack.Elevation;
              point.Distance = srcPoint.Distance != null ? Length.Convert((double)srcPoint.Distance, LengthUnits.M, Units.InternalDistance) : lastTrack.Distance;
              // The Cadence element is used first, then the TPX RunCadence, and otherwise 0.
              if (srcPoint.Cadence != null)
                point.Cadence = Cadence.Convert((double)srcPoint.Cadence, CadenceUnits.Rpm, Units.InternalCadence);
              else if (srcPoint.Extensions != null && srcPoint.Extensions.Count() > 0 && srcPoint.Extensions.First().Tpx != null && srcPoint.Extensions.First().Tpx.Count() > 0 && srcPoint.Extensions.First().Tpx.First().RunCadence != null)
                point.Cadence = Cadence.Convert((double)srcPoint.Extensions.First().Tpx.First().RunCadence, CadenceUnits.Rpm, Units.InternalCadence);
              else
                point.Cadence = 0.0;
              point.HeartRate = srcPoint.HeartRate != null && srcPoint.HeartRate.Count() > 0 && srcPoint.HeartRate.First().Value != null ? HeartRate.Convert((double)srcPoint.HeartRate.First().Value, HeartRateUnits.Bpm, Units.InternalHeartRate) : 0;
              point.Speed = srcPoint.Extensions != null && srcPoint.Extensions.Count() > 0 && srcPoint.Extensions.First().Tpx != null && srcPoint.Extensions.First().Tpx.Count() > 0 && srcPoint.Extensions.First().Tpx.First().Speed != null ? Speed.Convert((double)srcPoint.Extensions.First().Tpx.First().Speed, SpeedUnits.Ms, Units.InternalSpeed) : 0;
              point.Power = srcPoint.Extensions != null && srcPoint.Extensions.Count() > 0 && srcPoint.Extensions.First().Tpx != null && srcPoint.Extensions.First().Tpx.Count() > 0 && srcPoint.Extensions.First().Tpx.First().Power != null ? Power.Convert((double)srcPoint.Extensions.First().Tpx.First().Power, PowerUnits.W, Units.InternalPower) : 0;
              point.Split = split;

              // With filtering on, a point is kept only if both latitude and longitude are
              // non-zero. lastTrack moves only to kept points, so later fallbacks copy from them.
              if ((filterPos && point.Latitude != 0 && point.Longitude != 0) || !filterPos)
              {
                // A point whose six measurements are all zero is dropped even when it has a
                // position.
                if (point.Distance != 0 || point.Elevation != 0 || point.Speed != 0 || point.HeartRate != 0 || point.Cadence != 0 || point.Power != 0)
                {
                  track.Points.Add(point);
                  lastTrack = point;
                }
              }
            }
          }
        }

        // When no point survives, Date is left unset.
        if (track.Points.Count > 0)
          track.Date = track.Points[0].Time;

        track.SyncStamp = fileInfo.SyncStamp;
        track.TotalEnergy = totalEnergy;
        // A missing or empty Id makes the name come from the file name instead.
        track.Name = (srcXml.Name == null || srcXml.Name == "" ? GenerateTrackName(fileInfo.FileName) : srcXml.Name);

        AddTrack(track);
      }
    }

    private void ImportFit(ImportFileInfo fileInfo)
    {
      var reader = new FitReaderEx(fileInfo);
      var track = reader.ReadFile();
      if (track != null)
      {
        AddTrack(track);
      }
    }

    /// <summary>
    /// Altitude is checked before GPSAltitude, so only a node with GPSAltitude and no Altitude
    /// yields Gps. A node with neither counts as General.
    /// </summary>
    private SampleType GetSampleTypeLegacy(XElement node)
    {
      if (node.Element("Altitude") != null)
        return SampleType.General;
      else if (node.Element("GPSAltitude") != null)
        return SampleType.Gps;
      else
        return SampleType.General;
    }

    /*-----------------------------------------------------------------
     * PRIVATE UTILITIES
     *---------------------------------------------------------------*/
    private DateTime RoundDateTime(DateTime date)
    {
      // Rounds half up and then drops the milliseconds: 10:15:30.600 becomes 10:15:31 and
      // 10:15:30.499 becomes 10:15:30. The rebuilt value has an Unspecified Kind.
      date = date.AddSeconds(date.Millisecond >= 500 ? 1 : 0);
      return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
    }
    private string GetSection(string source, string tag)
    {
      string result = source;
      string tagStart = String.Format("<{0}>", tag);
      string tagEnd = String.Format("</{0}>", tag);

      // Only the first occurrence of each tag is used, and tags must match exactly with no
      // attributes. For source "a<b>x</b>c" and tag "b", the result is "<b>x</b>", both tags
      // included. If either tag is absent, the result is an empty string.
      int startIndex = source.IndexOf(tagStart);
      int endIndex = source.IndexOf(tagEnd);

      if (startIndex >= 0 && endIndex >= 0)
      {
        endIndex += tagEnd.Length;
        result = source.Substring(startIndex, endIndex - startIndex);
      }
      else
      {
        return "";
      }
      return result;
    }
  }
}
