/*
 * Turns a text file whose Header, Samples, Laps and Data sections hold XML into one SourceTrack,
 * which is passed to AddTrack. Samples are split into general and GPS readings, and each general
 * reading is joined to the GPS reading with the same rounded UTC time. Lap events become time
 * windows that give each point a split number. An optional space-separated list of beat intervals
 * from the Data section fills in heart rate where a sample has none. Points are built in sample
 * order, carrying the previous time, distance and heart rate forward to derive speed and fill
 * gaps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Linq;

using System.Linq;
using TomShane.Velratec.Core;

using System.Data;
using DevExpress.Xpo;
using System.Globalization;

namespace TomShane.Velratec
  {
  partial class TrackImporter
    {
    private void ImportSml(ImportFileInfo fileInfo)
      {
      // A fixed culture makes decimal points in SID parse the same way on any machine locale.
      var culture = new CultureInfo("en-us");
      String sourceText = File.ReadAllText(fileInfo.FileName);
      String header = GetSection(sourceText, "Header");
      String samples = GetSection(sourceText, "Samples");
      String laps = GetSection(sourceText, "Laps");
      String info = GetSection(sourceText, "Data");
      // Without both a header and samples nothing is imported and no track is added.
      if (header != null && header != "" && samples != null && samples != "")
        {
        var hdr = XDocument.Parse(header);
        var smp = XDocument.Parse(samples);
        if (laps != null && laps != "") 
          {
          XDocument.Parse(laps);
          }

        #region AMBIT3 Samples List

        // Fields stay raw XElements, null when the tag is absent, so later code can test for
        // presence before casting. Only SID is parsed here, so it must be present. A sample with
        // an RR element counts as general; any other sample counts as GPS.
        var sampleList = from s in smp.Descendants("Samples").First().Descendants("Sample")
          #region Sample Select Lambda
          select new
            {
            Time = s.Element("UTC"),
            Latitude = s.Element("Latitude"),
            Longitude = s.Element("Longitude"),
            Elevation = s.Element("Altitude"),
            GpsElevation = s.Element("GPSAltitude"),
            Distance = s.Element("Distance"),
            ElapsedTime = double.Parse(s.Element("SID").Value, culture),
            Speed = s.Element("Speed"),
            HeartRate = s.Element("HR"),
            Cadence = s.Element("Cadence"),
            BikeCadence = s.Element("BikeCadence"),
            Temperature = s.Element("Temperature"),

            Type = (s.Element("RR") != null) ? SampleType.General : SampleType.Gps
            };
          #endregion

        var gpsSamples = (
          from x in sampleList
          where x.Type == SampleType.Gps
          select x).ToList();

        var generalSamples = (
          from x in sampleList
          where x.Type == SampleType.General
          select x).ToList();

        // Each general sample is paired with the first GPS sample whose rounded UTC matches. Gps
        // stays null when either side lacks UTC or nothing matches, and GPS samples that match no
        // general sample take no further part.
        var all = (
            from x in generalSamples
            select new
              {
              General = x,
              Gps = gpsSamples.FirstOrDefault(y => y.Time != null && x.Time != null && RoundDateTime((DateTime)y.Time) == RoundDateTime((DateTime)x.Time)),
              }
            ).ToList();

        #endregion

        #region Extraneous samples to be discarded

        // A pair is kept only when it has no GPS partner or when either side carries distance,
        // temperature or speed. A GPS-matched pair with none of these is left out.
        all = all.Where(x =>
          {
          return (x.Gps == null ||
          x.Gps.Distance != null ||
          x.Gps.Temperature != null ||
          x.Gps.Speed != null ||
          x.General.Distance != null ||
          x.General.Temperature != null ||
          x.General.Speed != null);
          }).ToList();

        #endregion

        #region Laps, Markers and Splits Data XML Objects

        var markers = from s in smp.Descendants("Sample")
                      where s.Element("Events") != null && s.Element("Events").Element("Lap") != null
                      select s;

        // Each lap event becomes a window that ends at its own UTC and starts Duration seconds
        // earlier. For example, UTC 10:05:00 with Duration 300 gives 10:00:00 to 10:05:00. No is
        // the event's position in sample order, and a Type of Stop marks a stop lap.
        var annotations = markers.Select((marker, index) =>
            new AmbitLap
            {
              No = index,
              Type = marker.Element("Events").Element("Lap").Element("Type").Value == "Stop" ? LapType.Stop : LapType.Lap,
              End = RoundDateTime((DateTime)marker.Element("UTC")),
              Start = RoundDateTime(((DateTime)marker.Element("UTC")).AddSeconds(-(double)marker.Element("Events").Element("Lap").Element("Duration"))),
            }).ToList();

        annotations = annotations.OrderBy(x=>x.No).ToList();

        // When any lap exists, a closing stop lap runs from the last lap's end to the time of the
        // last kept sample, so points after the final lap event still fall inside a window.
        if (annotations.Count > 0)
          {
          annotations.Add( new AmbitLap {
            No = annotations.Count,
            Type = LapType.Stop,
            End = all.Last().General.Time != null ? (DateTime)all.Last().General.Time : RoundDateTime((DateTime)hdr.Descendants("Header").First().Element("DateTime")).AddSeconds(all.Last().General.ElapsedTime), //The last time = the time from the last sample.
            Start = annotations.Last().End, //The start time = the end of the last lap.
            });
          }
        #endregion

        #region Unit Conversions and other calculations
          
        XElement data = info != null && info != "" ? XElement.Parse(info) : null;
        var intervals = data != null ? data.Value.Split(new char[] { ' ' }) : null;
        var heartRates = new Dictionary<double, int>();
        // Data holds intervals in milliseconds. k accumulates them into seconds, and each interval
        // gives a rate of 60000 / interval, truncated. For example, 800 gives k += 0.8 and a rate
        // of 75. Rates outside the header's Min and Max, each scaled by 60, are skipped, and a
        // repeated k keeps its first rate.
        if (intervals != null)
          {
          double max = Convert.ToDouble((string)hdr.Element("Header").Element("HR").Element("Max").Value, new CultureInfo("en-US")) * 60.0;
          double min = Convert.ToDouble((string)hdr.Element("Header").Element("HR").Element("Min").Value, new CultureInfo("en-US")) * 60.0;
          double k = 0;
          foreach (var v in intervals)
            {
            var irr = int.Parse(v);
            k += (irr / 1000.0);
            if (!heartRates.ContainsKey(k))
              {
              var hr = (int)(1000.0 / irr * 60.0);
              if (hr <= max && hr >= min)
                {
                heartRates.Add(k, hr);
                }
              }
            }
          }

        #endregion

        #region Track and Track Points arrays

        var track = new SourceTrack();
        track.FileName = Path.GetFileName(fileInfo.FileName);
        track.Description = "";
        track.Points = new List<SourceTrackPoint>();
        var activity = hdr.Descendants("Header").First().Element("Activity");
        track.Name = activity != null ? activity.Value : GenerateTrackName(fileInfo.FileName);
        var energy = hdr.Descendants("Header").First().Element("Energy");
        // Header Energy is divided by 1000 and converted as kilojoules; without it, total energy
        // is 0.
        track.TotalEnergy = energy != null ? Energy.Convert((double)energy / 1000.0D, EnergyUnits.Kj, Units.InternalEnergy, -1) : 0;

        if (annotations != null && annotations.Count == 1)
          {
          track.EnergyList.Add(track.TotalEnergy);
          }

        DateTime startTime = RoundDateTime((DateTime)hdr.Descendants("Header").First().Element("DateTime"));
        double prevHR = 0;
        DateTime prevTime = DateTime.MinValue;
        double prevDistance = 0;

        // Only these gaps in seconds between consecutive points allow a speed; any other gap gives
        // a speed of 0.
        double[] expectedElapsedTimes = new double[] { 0, 1, 2, 9, 10, 11 };

        #endregion

        #region Track Sample Points management
        foreach (var sample in all)
          {
          var point = new SourceTrackPoint();
          // Without UTC, the time is the header start plus the sample's SID seconds.
          point.Time = RoundDateTime(sample.General.Time != null ? (DateTime)sample.General.Time : startTime.AddSeconds(sample.General.ElapsedTime));
          
          // The first point measures its gap against itself, so its deltaT is 0.
          if (prevTime == DateTime.MinValue)
            {
            prevTime = point.Time;
            }  
          var deltaT = ((TimeSpan)(point.Time - prevTime)).TotalSeconds;

          // Temperature becomes Celsius by subtracting 273 from the recorded value; 255 marks a
          // missing reading.
          point.Temperature = sample.General.Temperature != null ? Temperature.Convert((double)sample.General.Temperature - 273.0, TemperatureUnits.C, Units.InternalTemperature, -1) : 255;
          point.Distance = sample.General.Distance != null ? Length.Convert((double)sample.General.Distance, LengthUnits.M, Units.InternalDistance, -1) : 0; //cumlative
          // Cadence and heart rate are multiplied by 60 before being converted as per-minute
          // rates. Bike cadence takes precedence over plain cadence.
          point.Cadence = sample.General.BikeCadence != null ? Cadence.Convert((double)sample.General.BikeCadence * 60.0, CadenceUnits.Rpm, Units.InternalCadence, -1) : 0;
          if (sample.General.BikeCadence == null && sample.General.Cadence != null)
            {
            point.Cadence = Cadence.Convert((double)sample.General.Cadence * 60.0, CadenceUnits.Rpm, Units.InternalCadence, -1);
            }

          point.HeartRate = sample.General.HeartRate != null ? HeartRate.Convert((double)sample.General.HeartRate * 60.0, HeartRateUnits.Bpm, Units.InternalHeartRate, -1) : 0;

          // When the sample has no HR, the first beat-interval entry whose cumulative time exceeds
          // the sample's SID supplies the rate. A Key of zero means the default entry came back
          // and nothing matched.
          if (sample.General.HeartRate == null && heartRates != null && heartRates.Any())
            {
            var y = heartRates.FirstOrDefault(x => x.Key > sample.General.ElapsedTime);
            if (y.Key > 0)
              {
              point.HeartRate = y.Value;
              }
            }

          point.Latitude = sample.Gps != null && sample.Gps.Latitude != null ? Utilities.ToDegrees((double)(sample.Gps.Latitude)) : 0;
          point.Longitude = sample.Gps != null && sample.Gps.Longitude != null ? Utilities.ToDegrees((double)(sample.Gps.Longitude)) : 0;

          if (!expectedElapsedTimes.Contains(deltaT))
            {
            point.Speed = 0;
            }
          else
            {
            // If the recorded speed is missing or zero but distance grew over a positive gap,
            // speed is the distance gained per second, passed as metres per second. For example,
            // 12 over 2 seconds gives 6.
            point.Speed = sample.General.Speed != null ? Speed.Convert((double)(sample.General.Speed), SpeedUnits.Ms, Units.InternalSpeed, -1) : 0;
            double deltaD = point.Distance - prevDistance;
            if (deltaD > 0 && deltaT > 0 && point.Speed <= 0)
              {
              var speed = deltaD / deltaT;
              point.Speed = Speed.Convert(speed, SpeedUnits.Ms, Units.InternalSpeed, -1);
              }
            }

          // A zero heart rate repeats the last non-zero one, so short gaps don't read as 0.
          if (point.HeartRate == 0 && prevHR != 0)
            {
            point.HeartRate = prevHR;
            }
          prevHR = point.HeartRate;


          // Barometric Altitude is used unless PreferGpsElevation is set and a GPS elevation
          // exists. Otherwise GPS elevation is used, and 0 if neither exists.
          point.Elevation = sample.General.Elevation != null && (!Context.Options.PreferGpsElevation || sample.Gps == null || sample.Gps.GpsElevation == null) ? Length.Convert((double)(sample.General.Elevation), LengthUnits.M, Units.InternalElevation, -1) :
            sample.Gps != null && sample.Gps.GpsElevation != null ? Length.Convert((double)(sample.Gps.GpsElevation), LengthUnits.M, Units.InternalElevation, -1) : 0;

          // Split is the containing lap's No plus 1. When laps exist but none covers the time, the
          // split is 0 and the point is dropped. With no laps, every point is split 1.
          var ann = annotations != null ? annotations.FirstOrDefault(x => x.Start <= point.Time && x.End >= point.Time) : null;
          point.Split = annotations != null && annotations.Count > 0 && ann != null ? ann.No + 1 :
            annotations != null && annotations.Count > 0 ? 0 : 1;

          // Of several points with the same time, only the first is kept.
          if (point.Split > 0 && !track.Points.Any(x => x.Time == point.Time))
            {
            track.Points.Add(point);
            }

          // The previous time and distance advance even for dropped points, so the next gap is
          // measured from this sample.
          prevTime = point.Time;
          prevDistance = point.Distance;      
          }

        #endregion

        if (track.Points.Count > 0)
          {
          // The track date is the first kept point's time.
          track.Date = track.Points[0].Time;
          }

        track.SyncStamp = fileInfo.SyncStamp;

        AddTrack(track);
        }
      }
    }
  }
