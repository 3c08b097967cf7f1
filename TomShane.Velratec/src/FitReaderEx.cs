/*
 * Reads a FIT activity file through the Dynastream FIT SDK and turns it into one SourceTrack.
 * ReadFile checks the file with the decoder, then Read raises an event per message, which the
 * broadcaster forwards to OnMessage. OnMessage sends lap, record and event messages to their
 * decoders. Those decoders share the points list, lap counter, calorie totals and stop state.
 * After decoding, CreateTrack filters the points into the returned track.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Dynastream.Fit;
using TomShane.Velratec.Core;

namespace TomShane.Velratec
{
    class FitReaderEx
    {
        TomShane.Velratec.Core.ImportFileInfo fileInfo;
        public FitReaderEx(ImportFileInfo fileInfo)
        {
            this.fileInfo = fileInfo;
        }

        /// <summary>
        /// Builds the track from all collected points; with no points it returns a SourceTrack
        /// holding only default values. A stop point left at the very end is removed first, so the
        /// track doesn't end on a pause point.
        /// </summary>
        private SourceTrack CreateTrack(double cal)
        {
            SourceTrack track = new SourceTrack();
            if (points != null && points.Count > 0)
            {
                //cull off the last stop.
                if (lastStop.Equals(points.LastOrDefault()))
                {
                    points.Remove(lastStop);
                }

                // Same filters as FitReader: GPS counts when more than half the points have
                // coordinates, and points with all six measures zero are dropped.
                bool hasGPS = points.Where(x => x.Latitude != 0 && x.Longitude != 0).Count() > points.Count * 0.5;
                track.Points = new List<SourceTrackPoint>();
                track.Date = points[0].Time;
                track.SyncStamp = fileInfo.SyncStamp;
                track.FileName = Path.GetFileName(fileInfo.FileName);
                track.Description = "";
                track.TotalEnergy = cal;
                track.Name = TrackImporter.GenerateTrackName(fileInfo.FileName);
                track.EnergyList.AddRange(energy);
                energy = new List<double>();

                double temp = 255;

                foreach (SourceTrackPoint p in points)
                {
                    if ((hasGPS && p.Latitude != 0 && p.Longitude != 0) || !hasGPS)
                    {
                        if (p.Distance != 0 || p.Elevation != 0 || p.Speed != 0 || p.HeartRate != 0 || p.Cadence != 0 || p.Power != 0)
                        {
                            SourceTrackPoint sp = p;
                            if (sp.Temperature == 127)
                                sp.Temperature = temp; //NA sometimes doesn't appear at the start of the track.

                            track.Points.Add(sp);

                        }
                    }
                }
                SourceTrackPoint lastPoint = track.Points[track.Points.Count - 1];
            }
            return track;
        }

        /// <summary>
        /// Both checks must pass before decoding, or an exception is thrown. The stream is closed
        /// when the using block ends, including on return.
        /// </summary>
        public SourceTrack ReadFile()
        {
            using (FileStream fit = new FileStream(fileInfo.FileName, FileMode.Open))
            {
                Decode decoder = new Decode();
                MesgBroadcaster mesgBroadcaster = new MesgBroadcaster();

                // Decoder messages reach the broadcaster, which raises its own event for
                // OnMessage.
                decoder.MesgEvent += new MesgEventHandler(mesgBroadcaster.OnMesg);
                mesgBroadcaster.MesgEvent += new MesgEventHandler(OnMessage);

                bool fit1 = decoder.IsFIT(fit);
                bool integrity = decoder.CheckIntegrity(fit);
                if (fit1 && integrity)
                {
                    decoder.Read(fit);
                    return CreateTrack(totalCal);
                }
                else
                    throw new Exception("File integrity check failed.");
            }
        }

        private List<SourceTrackPoint> points = new List<SourceTrackPoint>();
        /// <summary>
        /// lap starts at 1, is stamped on each record, and is incremented by DecodeLap. lastPoint
        /// is the latest record, which stop and start points copy from; lastStop is the latest such
        /// point.
        /// </summary>
        int lap = 1;
        double totalCal = 0;
        List<double> energy = new List<double>();
        /// <summary>
        /// True between a stop event and the next start event.
        /// </summary>
        bool stop = false;
        SourceTrackPoint lastPoint;
        SourceTrackPoint lastStop;

        void OnMessage(object sender, MesgEventArgs e)
        {
            if (e.mesg.Num == Dynastream.Fit.MesgNum.Lap)
            {
                DecodeLap(e.mesg.fields);
            }
            else if (e.mesg.Num == Dynastream.Fit.MesgNum.Record)
            {
                lastPoint = DecodeRecord(e.mesg.fields);
            }
            else if (e.mesg.Num == Dynastream.Fit.MesgNum.Event)
            {
                DecodeEvent(e.mesg.fields, lastPoint);
            }
        }

        /// <summary>
        /// Handles group 0 events that have at least five fields. A stop (type 4) always adds a
        /// pause point, and a start (type 0) adds one only while stopped. Each copies lastPoint's
        /// position, distance and other readings at the event time, with speed, cadence and power
        /// set to 0.
        /// </summary>
        private void DecodeEvent(List<Field> fields, SourceTrackPoint lastPoint)
        {
            if (fields.Count >= 5)
            {
                byte eventGroup = 255;
                byte eventType = 255;
                uint timestamp = 0;
                for (int i = 0; i < fields.Count; ++i)
                {
                    switch (fields[i].Num)
                    {
                        case 0:
                            eventGroup = (byte)fields[i].GetValue();
                            break;
                        case 1:
                            eventType = (byte)fields[i].GetValue();
                            break;
                        case 253:
                            timestamp = (uint)fields[i].GetValue();
                            break;
                    }
                }

                if (eventGroup == 0)
                {
                    if (eventType == 4 || eventType == 0)
                    {
                        if (eventType == 4 || (stop && eventType == 0))
                        {
                            stop = eventType == 4;
                            Dynastream.Fit.DateTime time = null;
                            time = new Dynastream.Fit.DateTime(timestamp);

                            SourceTrackPoint p = new SourceTrackPoint();
                            p.Time = time.GetDateTime();
                            p.Cadence = 0;
                            p.Distance = lastPoint.Distance;
                            p.Elevation = lastPoint.Elevation;
                            p.Gradient = lastPoint.Gradient;
                            p.HeartRate = lastPoint.HeartRate;
                            p.Latitude = lastPoint.Latitude;
                            p.Longitude = lastPoint.Longitude;
                            p.Power = 0;
                            p.Speed = 0;
                            p.Split = lastPoint.Split;
                            p.Temperature = lastPoint.Temperature;
                            points.Add(p);
                            lastStop = p;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts one record into a point in internal units, appends it, and returns it so
        /// OnMessage can keep it as lastPoint. Values arrive typed from the SDK: elevation,
        /// distance, speed and gradient as float, the rest as integers.
        /// </summary>
        private SourceTrackPoint DecodeRecord(List<Field> fields)
        {
            Dynastream.Fit.DateTime time = null;
            double elevation = 0;
            double cadence = 0;
            double distance = 0;
            double gradient = 0;
            double hr = 0;
            double lat = 0;
            double lng = 0;
            double speed = 0;
            double temp = 255;
            double power = 0;
            int positionLat = int.MaxValue;
            double positionLong = int.MaxValue;
            for (int i = 0; i < fields.Count; ++i)
            {

                object val = fields[i].GetValue();
                switch (fields[i].Num)
                {
                    case 0:
                        positionLat = (int)val;
                        break;
                    case 1:
                        positionLong = (int)val;
                        break;
                    case 2:
                        elevation = (float)val;
                        break;
                    case 3:
                        hr = (byte)val;
                        break;
                    case 4:
                        cadence = (byte)val;
                        break;
                    case 5:
                        distance = (float)val;
                        break;
                    case 6:
                        speed = (float)val;
                        break;
                    case 7:
                        power = (ushort)val;
                        break;
                    case 9:
                        gradient = (float)val;
                        break;
                    case 13:
                        temp = (sbyte)val;
                        break;
                    case 253:
                        time = new Dynastream.Fit.DateTime((uint)val);
                        break;
                }
            }

            // Invalid markers become 0: 255 for cadence and heart rate, 65535 for power, and 327
            // or more for gradient, since 0x7FFF / 100 is 327.67.
            if (cadence >= 255)
                cadence = 0;

            if (hr >= 255)
                hr = 0;

            if (gradient >= 327)
                gradient = 0;

            if (power >= 65535)
                power = 0;

            // Missing distance reuses the previous point's, converted back to metres first.
            if (distance == 0 && points.Count > 0)
            {
                distance = Length.Convert(points[points.Count - 1].Distance, Units.InternalDistance, LengthUnits.M, -1);
            }

            // Semicircles to degrees, as in FitReader; without both coordinates the point has no
            // position.
            if (positionLat != int.MaxValue && positionLong != int.MaxValue)
            {
                lat = ((double)positionLat) * 180.0 / 2147483647.0;
                lng = ((double)positionLong) * 180.0 / 2147483647.0;
            }
            else
            {
                lat = 0;
                lng = 0;
            }

            SourceTrackPoint point = new SourceTrackPoint();
            point.Cadence = Cadence.Convert(cadence, CadenceUnits.Rpm, Units.InternalCadence, -1);
            point.Elevation = Length.Convert(elevation, LengthUnits.M, Units.InternalElevation, -1);
            point.HeartRate = HeartRate.Convert(hr, HeartRateUnits.Bpm, Units.InternalHeartRate, -1);
            point.Distance = Length.Convert(distance, LengthUnits.M, Units.InternalDistance, -1);
            point.Speed = Speed.Convert(speed, SpeedUnits.Ms, Units.InternalSpeed, -1);
            point.Power = Power.Convert(power, PowerUnits.W, Units.InternalPower, -1);
            point.Temperature = Temperature.Convert(temp, TemperatureUnits.C, Units.InternalTemperature, -1);
            point.Gradient = Gradient.Convert(gradient, GradientUnits.Pct, Units.InternalGradient, -1);
            point.Latitude = lat;
            point.Longitude = lng;
            point.Time = time.GetDateTime();
            point.Split = lap;
            points.Add(point);

            return point;
        }

        /// <summary>
        /// Counts a lap and adds its calories from field 11 to totalCal and the per-lap energy
        /// list; 65535 means invalid and counts as 0.
        /// </summary>
        private void DecodeLap(List<Field> fields)
        {
            double cal = 0;
            lap++;
            for (int i = 0; i < fields.Count; ++i)
            {
                switch (fields[i].Num)
                {
                    case 11:
                        cal = (ushort)fields[i].GetValue();
                        break;
                }
            }
            if (cal >= 65535)
                cal = 0;
            totalCal += cal;
            energy.Add(cal);
        }
    }
}
