/*
 * Reads activity files into a shared list of SourceTrack objects, one entry per track found.
 * ImportTracks empties that list, picks a per-format importer for each file by its extension, and
 * turns any exception into an error entry for that file. ImportGpx parses GPX with LINQ to XML,
 * converts each track point's units to the internal ones, reads heart rate, cadence and
 * temperature from Garmin track point extensions, and hands every finished track to AddTrack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using TomShane.Velratec.Core;
using TomShane.Velratec;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using SpreadSheet = DocumentFormat.OpenXml.Spreadsheet;

namespace TomShane.Velratec
{
    internal partial class TrackImporter
    {
        /// <summary>
        /// Returns the list instance itself, so a caller holding it sees it emptied and refilled by
        /// the next ImportTracks call.
        /// </summary>
        public List<SourceTrack> TrackData
        {
            get { return trackData; }
        }

        public event TrackAddedEventHandler TrackAdded;

        /// <summary>
        /// Uses the localized default name unless the option says to use the file name without its
        /// extension, then keeps only the first 64 characters. For example, a 70-character file
        /// name keeps characters 0 to 63.
        /// </summary>
        public static string GenerateTrackName(string fileName)
        {
            string name = Global.Strings["NewActivity"];
            if (Context.Options.ImportUseFileName) 
            {
                name = Path.GetFileNameWithoutExtension(fileName);
            }
            // limit name to 64 chars
            if (name.Length > 64) 
            {
                name = name.Substring(0, 64);
            }

            return name;
        }

        // Import any supported version and any number of tracks
        public void ImportTracks(List<ImportFileInfo> tracks)
        {
            // Clearing first means the list holds only the results of this call's files.
            trackData.Clear();

            foreach (ImportFileInfo fileInfo in tracks)
            {
                try
                {
                    // Lowercasing makes ".GPX" and ".gpx" match; a file whose extension matches no
                    // branch adds nothing and raises no error.
                    string ext = Path.GetExtension(fileInfo.FileName).ToLower();
                    if (ext == ".tcx") 
                    {
                        ImportTcx(fileInfo);
                    }
                    else if (ext == ".gpx") 
                    {
                        ImportGpx(fileInfo);
                    }
                    else if (ext == ".fit") 
                    {
                        ImportFit(fileInfo);
                    }
                    else if (ext == ".xml") 
                    {
                        ImportXml(fileInfo);
                    }
                    else if (ext == ".sdf") 
                    {
                        ImportSdf(fileInfo);
                    }
                    else if (ext == ".ste") 
                    {
                        ImportSte(fileInfo);
                    }
                    else if (ext == ".hrm") 
                    {
                        ImportHrm(fileInfo);
                    }
                    else if (ext == ".xlsx") 
                    {
                        ImportXlsx(fileInfo);
                    }
                    else if (ext == ".sml") 
                    {
                        ImportSml(fileInfo);
                    }
                }
                catch (Exception ex)
                {
                    // A parse failure midway leaves any tracks already added from this file in
                    // place and adds this error entry after them. The date is the current time
                    // because the file gave none.
                    SourceTrack track = new SourceTrack();
                    track.FileName = Path.GetFileName(fileInfo.FileName);
                    track.Date = DateTime.Now;
                    track.Message = Global.Messages["UnableToReadFile"] + " " + ex.Message;
                    track.Status = SyncStatus.Error;
                    AddTrack(track);
                }
            }
        }

        private void ImportGpx(ImportFileInfo fileInfo)
        {
            XDocument doc = XDocument.Load(fileInfo.FileName);
            // Elements are looked up in the root element's own namespace, so the queries work
            // whatever namespace the GPX root declares, as long as the trk and trkpt elements
            // share it.
            XNamespace ns = XNamespace.Get(doc.Root.Name.NamespaceName);
            XNamespace tpxns = XNamespace.Get("http://www.garmin.com/xmlschemas/TrackPointExtension/v1");

            // Retrieve list of tracks
            var garminTracks = from t in doc.Descendants(ns + "trk")
                               select new
                               {
                                   Name = (string)t.Element(ns + "name"),
                                   Description = (string)t.Element(ns + "desc"),
                                   Points = from p in t.Descendants(ns + "trkpt")
                                            select new
                                            {
                                                Latitude = p.Attribute("lat"),
                                                Longitude = p.Attribute("lon"),
                                                Elevation = p.Element(ns + "ele"),
                                                Time = p.Element(ns + "time"),
                                                Speed = p.Element(ns + "speed"),
                                                Ext = from e in p.Descendants(ns + "extensions")
                                                      select new
                                                      {
                                                            // This inner query searches the whole point, not
                                                            // just the current extensions element, so a point
                                                            // with several extensions elements runs the
                                                            // assignments below more than once with the same
                                                            // data.
                                                            Tpx = from tpx in p.Descendants(tpxns + "TrackPointExtension")
                                                                  select new
                                                                  {
                                                                      Temp = tpx.Element(tpxns + "atemp"),
                                                                      HeartRate = tpx.Element(tpxns + "hr"),
                                                                      Cadence = tpx.Element(tpxns + "cad")
                                                                  }
                                                      }
                                            }
                               };

            // For each found track
            foreach (var t in garminTracks) 
            {
                SourceTrack track = new SourceTrack();
                track.FileName = Path.GetFileName(fileInfo.FileName);
                track.Description = t.Description;
                track.Points = new List<SourceTrackPoint>();
                track.EnergyList.Add(0);

                // A point without a time takes the previous point's time, and the first point
                // falls back to the current time, so times never go back to a default DateTime.
                DateTime lastTime = DateTime.Now;

                // For each found trackpoint
                foreach (var p in t.Points) 
                {
                    SourceTrackPoint tp = new SourceTrackPoint();
                    // 255 stays when no atemp element is read; the extension loop below writes 255
                    // again when an extension has no atemp.
                    tp.Temperature = 255;
                    tp.Time = p.Time != null ? (DateTime)p.Time : lastTime;
                    lastTime = tp.Time;
                    tp.Latitude = p.Latitude != null ? (double)p.Latitude : 0;
                    tp.Longitude = p.Longitude != null ? (double)p.Longitude : 0;
                    // Casting an XAttribute or XElement to double parses with XML rules, so a
                    // malformed value throws and the whole file is reported as an error by
                    // ImportTracks.
                    tp.Elevation = p.Elevation != null ? Length.Convert((double)p.Elevation, LengthUnits.M, Units.InternalElevation) : 0;
                    tp.Speed = p.Speed != null ? Speed.Convert((double)p.Speed, SpeedUnits.Ms, Units.InternalSpeed) : 0;
                    tp.Distance = 0;
                    tp.Split = 1;

                    // Read extensions
                    foreach (var e in p.Ext) 
                    {
                        foreach (var tpx in e.Tpx) 
                        {
                            // Heart rate and cadence become 0 only when an extension is present
                            // but lacks them; points with no extension keep whatever
                            // SourceTrackPoint starts with.
                            tp.HeartRate = tpx.HeartRate != null ? HeartRate.Convert((double)tpx.HeartRate, HeartRateUnits.Bpm, Units.InternalHeartRate) : 0;
                            tp.Cadence = tpx.Cadence != null ? Cadence.Convert((double)tpx.Cadence, CadenceUnits.Rpm, Units.InternalCadence) : 0;
                            tp.Temperature = tpx.Temp != null ? Temperature.Convert((double)tpx.Temp, TemperatureUnits.C, Units.InternalTemperature) : 255;
                        }
                    }

                    // Add trackpoint to list
                    track.Points.Add(tp);
                }

                // A track with no points leaves Date unset here.
                if (track.Points.Count > 0) 
                {
                    track.Date = track.Points[0].Time;
                }

                track.SyncStamp = fileInfo.SyncStamp;
                // A missing or empty name element falls back to GenerateTrackName, so every track
                // from one file without names gets the same name.
                track.Name = t.Name != null && t.Name != "" ? t.Name : GenerateTrackName(fileInfo.FileName);

                AddTrack(track);
            }
        }
    }
}
