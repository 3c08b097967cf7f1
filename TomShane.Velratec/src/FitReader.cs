/*
 * Parses a FIT binary activity file byte by byte and turns it into track data. ReadFile skips the
 * file header, then calls ReadRecord until the header's data size is used up; each call reads one
 * definition or data message and returns its byte count. Definitions are stored per local message
 * number, and data messages are decoded against them and routed to DecodeLap, DecodeRecord or
 * DecodeEvent. Those decoders share the points, energy, split and stop state. At the end
 * CreateTrack filters the points into a SourceTrack and adds it to the returned list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TomShane.Velratec.Core;
using System.IO;

namespace TomShane.Velratec
{
    //only safe for activity reading.
    class FitReader
    {
        /// <summary>
        /// Base type codes are masked to 5 bits in ReadRecord, and any value at or above this count
        /// is rejected.
        /// </summary>
        public const int BaseTypeNamesSize = 14;

        /// <summary>
        /// Epoch for FIT timestamps, in UTC; field 253 values and compressed headers count seconds
        /// after it.
        /// </summary>
        DateTime baseTime = new DateTime(1989, 12, 31, 0, 0, 0, DateTimeKind.Utc);
        BinaryReader file;
        /// <summary>
        /// One field of a definition: field number, size in bytes and base type code, read from the
        /// stream in that order.
        /// </summary>
        class FitField
        {
            public int No;
            public int Type;
            public int Size;
        }

        /// <summary>
        /// Message layout from a definition message: the global message number plus fields in wire
        /// order. Decoders match data values to Fields by position.
        /// </summary>
        class FitDefinition
        {
            public int MessageNum;
            public List<FitField> Fields = new List<FitField>();
        }

        /// <summary>
        /// Keyed by the 4-bit local message number; a newer definition for the same number replaces
        /// the old one.
        /// </summary>
        Dictionary<int, FitDefinition> messageTypes = new
          Dictionary<int, FitDefinition>();

        /// <summary>
        /// Current lap number stamped on each record; it starts at 1 and DecodeLap adds one per lap
        /// message.
        /// </summary>
        int split = 1;
        /// <summary>
        /// Calories per lap in lap order, handed to the track and reset by CreateTrack.
        /// </summary>
        List<double> energy = new List<double>();

        TomShane.Velratec.Core.ImportFileInfo fileInfo;
        public FitReader(ImportFileInfo fileInfo)
        {
            this.fileInfo = fileInfo;
        }

        /// <summary>
        /// The read helpers add the bytes they consume to count so ReadRecord can return its
        /// message length; BinaryReader reads little-endian.
        /// </summary>
        private int ReadByte(ref int count)
        {
            byte b = file.ReadByte();
            count += 1;
            return (0xFF & b);
        }

        private int ReadShort(ref int count)
        {
            ushort b = file.ReadUInt16();
            count += 2;
            return (0xffff & b);
        }

        /// <summary>
        /// Reads an unsigned 32-bit value but returns it as int, so values above int.MaxValue come
        /// back negative. For example 0xFFFFFFFF gives -1, which DecodeRecord treats as an invalid
        /// distance.
        /// </summary>
        private int ReadLong(ref int count)
        {
            uint b = file.ReadUInt32();
            count += 4;
            return (int)b;
        }

        /// <summary>
        /// State shared between messages: stopped is set by stop events, totalCal sums lap
        /// calories, lastTimestamp holds the last full timestamp for compressed headers, and
        /// headerTime is the time implied by the current data header.
        /// </summary>
        bool stopped = false;
        double totalCal = 0;
        int lastTimestamp = 0;
        DateTime headerTime;

        /// <summary>
        /// Handles group 0 events. Type 4 or 1 marks the activity stopped, and the next type 0
        /// event adds a point based on the last one with the event's time and zero speed, so the
        /// pause shows as time with no movement.
        /// </summary>
        private void DecodeEvent(FitDefinition def, List<int> values)
        {
            int eventGroup = -1;
            int eventType = -1;
            // Falls back to the header time when the message has no field 253.
            DateTime time = headerTime;

            int idx = 0;
            foreach (FitField field in def.Fields)
            {
                int val = values[idx++];
                switch (field.No)
                {
                    case 0:
                        eventGroup = val;
                        break;
                    case 1:
                        eventType = val;
                        break;
                    case 253:
                        time = time = baseTime.Add(TimeSpan.FromSeconds(val));
                        break;
                }
            }

            if (eventGroup == 0 && (eventType == 4 || eventType == 1))
            {
                stopped = true;
            }

            if (eventGroup == 0 && eventType == 0)
            {
                if (stopped && points.Count > 0)
                {
                    SourceTrackPoint lp = points[points.Count - 1];
                    SourceTrackPoint p = lp;
                    p.Time = time;
                    p.Speed = 0;
                    points.Add(p);
                }
                stopped = false;
            }
        }

        /// <summary>
        /// Counts one lap and records its calories from field 11; 65535 or more is the invalid
        /// marker and counts as 0.
        /// </summary>
        private void DecodeLap(FitDefinition def, List<int> values)
        {
            DateTime time = DateTime.MinValue;
            double cal = 0;
            split++;
            int idx = 0;
            foreach (FitField field in def.Fields)
            {
                int val = values[idx++];
                switch (field.No)
                {
                    case 2:
                        time = baseTime.Add(TimeSpan.FromSeconds(val));
                        break;
                    case 253:
                        time = baseTime.Add(TimeSpan.FromSeconds(val));
                        break;
                    case 11:
                        cal = val >= 65535 ? 0 : val;
                        break;
                }
            }

            totalCal += cal;
            energy.Add(cal);
        }

        List<SourceTrack> tracks = new List<SourceTrack>();
        List<SourceTrackPoint> points = new List<SourceTrackPoint>();

        /// <summary>
        /// Builds a SourceTrack from the gathered points and adds it to tracks. It then restarts
        /// points with one carry-over point whose split is bumped; with no points, the carry-over
        /// is a new default point.
        /// </summary>
        void CreateTrack(double cal)
        {
            SourceTrackPoint lastPoint = new SourceTrackPoint();
            if (points != null && points.Count > 0)
            {
                // GPS counts as present when more than half the points have both coordinates
                // nonzero, e.g. 6 of 10 gives 6 > 5. In that case points without a position are
                // dropped.
                bool hasGPS = points.Where(x => x.Latitude != 0 && x.Longitude != 0).Count() > points.Count * 0.5;
                SourceTrack track = new SourceTrack();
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
                        // Keeps only points with at least one nonzero measure; time, temperature
                        // and gradient alone don't keep a point.
                        if (p.Distance != 0 || p.Elevation != 0 || p.Speed != 0 || p.HeartRate != 0 || p.Cadence != 0 || p.Power != 0)
                        {
                            SourceTrackPoint sp = p;
                            if (sp.Temperature == 127)
                                sp.Temperature = temp; //NA sometimes doesn't appear at the start of the track.
                            track.Points.Add(sp);
                        }
                    }
                }
                tracks.Add(track);

                lastPoint = track.Points[track.Points.Count - 1];
            }
            lastPoint.Split++;
            points = new List<SourceTrackPoint>();
            points.Add(lastPoint);
        }

        /// <summary>
        /// Turns one record message into a SourceTrackPoint in internal units and appends it with
        /// the current split. Missing or invalid-marker fields fall back to 0, or to 255 for
        /// temperature.
        /// </summary>
        private void DecodeRecord(FitDefinition def, List<int> values)
        {
            DateTime time = headerTime;
            double elevation = 0;
            double cadence = 0;
            double distance = 0;
            double gradient = 0;
            double hr = 0;
            double lat = 0;
            double @long = 0;
            double speed = 0;
            double temp = 255;
            double power = 0;

            int positionLat = int.MaxValue;
            int positionLong = int.MaxValue;

            int idx = 0;
            foreach (FitField field in def.Fields)
            {
                int val = values[idx++];
                switch(field.No)
                {
                    case 0:
                        positionLat = val;
                        break;
                    case 1:
                        positionLong = val;
                        break;
                    case 2:
                        // Stored as (metres + 500) * 5, e.g. 2600 gives 2600 / 5 - 500 = 20 m;
                        // 0xFFFF means invalid.
                        elevation = val == 0xffff ? 0 : (val / 5.0) - 500.0;
                        break;
                    case 3:
                        hr = val == 0xff ? 0 : val;
                        break;
                    case 4:
                        cadence = val == 0xff ? 0 : val;
                        break;
                    case 5:
                        // Centimetres, e.g. 12345 gives 123.45 m; -1 is 0xFFFFFFFF after
                        // ReadLong's cast.
                        distance = val == -1 ? 0 : val / 100.0;
                        break;
                    case 6:
                        // Millimetres per second, e.g. 5500 gives 5.5 m/s.
                        speed = val == 0xffff ? 0 : val / 1000.0;
                        break;
                    case 7:
                        power = val == 0xffff ? 0 : val;
                        break;
                    case 9:
                        // The short cast restores the sign of the 16-bit value, e.g. 0xFF38 gives
                        // -200, which is -2.00 percent.
                        gradient = val == 0x7fff ? 0 : (short)val / 100.0;
                        break;
                    case 13:
                        // Signed byte in degrees Celsius, e.g. 0xFE gives -2; 0x7F marks invalid
                        // and maps to 255.
                        temp = val == 0x7f ? 255 : (sbyte)val;
                        break;
                    case 253:
                        time = baseTime.AddSeconds(val);
                        break;
                }
            }

            // A record without distance, or with 0, reuses the previous point's distance. That
            // distance is converted back to metres first so the conversion below isn't applied
            // twice.
            if (distance == 0 && points.Count > 0)
            {
                distance = Length.Convert(points[points.Count - 1].Distance, Units.InternalDistance, LengthUnits.M, -1);
            }
            
            // Positions are semicircles, and scaling by 180 / 2147483647 gives degrees, e.g.
            // 1073741824 gives about 90.0. A missing coordinate leaves both at 0, which
            // CreateTrack's GPS filter treats as no position.
            if (positionLat != int.MaxValue && positionLong != int.MaxValue)
            {
                lat = ((double)positionLat) * 180.0 / 2147483647.0;
                @long = ((double)positionLong) * 180.0 / 2147483647.0;
            }
            else
            {
                lat = 0;
                @long = 0;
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
            point.Longitude = @long;
            point.Time = time;
            point.Split = split;
            points.Add(point);
        }

        /// <summary>
        /// Reads one message and returns how many bytes it used. A header with bit 7 clear and bit
        /// 6 set starts a definition; any other header starts a data message, decoded against the
        /// stored definition for its local number.
        /// </summary>
        private int ReadRecord()
        {
            int bytesRead = 0;
            int header = ReadByte(ref bytesRead);
        
            if ((header & 0x80) == 0 && (header & 0x40) != 0)
            {
                int localMesgNum = header & 0x0f;
                ReadByte(ref bytesRead); //ignore reserved byte.
                ReadByte(ref bytesRead); //architecture type.
                int globalMesgNum = ReadShort(ref bytesRead);
                int numFields = ReadByte(ref bytesRead);
                messageTypes[localMesgNum] = new FitDefinition();
                FitDefinition msgType = messageTypes[localMesgNum];
                msgType.MessageNum = globalMesgNum;
                for (int x = 0; x < numFields; ++x)
                {
                    msgType.Fields.Add(new FitField());
                    FitField field = msgType.Fields[msgType.Fields.Count - 1];
                    field.No = ReadByte(ref bytesRead);
                    field.Size = ReadByte(ref bytesRead);
                    int type = ReadByte(ref bytesRead);
                    // The low five bits give the base type number.
                    type = type & 0x1F;
                    if(type >= BaseTypeNamesSize)
                    {
                        throw new Exception("Unknown base type.");
                    }
                    field.Type = type;
                }
            }
            else
            {
                int localMsgType = 0;
                // Compressed timestamp header: bits 5-6 give the local type and the low 5 bits
                // give the seconds mod 32. The masked difference advances lastTimestamp to the
                // next time with those low bits. For example, lastTimestamp 100 and offset 10 give
                // (10 - 100) & 0x1F = 6, so the result is 106.
                if ((header & 0x80) != 0)
                {
                    localMsgType = (header >> 5) & 0x03;
                    int offset = header & 0x1F;
                    lastTimestamp += (offset - lastTimestamp) & 0x1F;
                    headerTime = baseTime.AddSeconds(lastTimestamp);
                }
                else
                {
                    // Normal header: the low 4 bits give the local type, and headerTime resets to
                    // the epoch, so records without field 253 get that time.
                    localMsgType = (header & 0x0F);
                    headerTime = baseTime;
                }


                // A data message must come after a definition for its local number, or the
                // dictionary lookup throws.
                FitDefinition messageType = messageTypes[localMsgType];
                List<int> fieldValues = new List<int>();
                foreach (FitField field in messageType.Fields)
                {
                    int value;
                    // Sizes 1, 2 and 4 are read as integers. Size 10 and any other size are
                    // consumed and stored as 0, so the stream stays aligned and positions in
                    // fieldValues still match Fields.
                    switch (field.Size)
                    {
                        case 1:
                            value = ReadByte(ref bytesRead);
                            break;
                        case 2:
                            value = ReadShort(ref bytesRead);
                            break;
                        case 4:
                            value = ReadLong(ref bytesRead);
                            break;
                        case 10:
                            ReadLong(ref bytesRead);
                            ReadLong(ref bytesRead);
                            ReadShort(ref bytesRead);
                            value = 0;
                            break;
                        default:
                            file.ReadBytes(field.Size);
                            bytesRead += field.Size;
                            value = 0;
                            break;
                    }

                    // Field 0 of global message 0 (file_id) must be 4, the activity file type, or
                    // reading stops.
                    if(messageType.MessageNum == 0 && field.No == 0 && value != 4)
                    {
                        throw new Exception("Not an activity file.");
                    }
                    // Keeps the latest full timestamp so the next compressed header can be
                    // resolved from it.
                    if (field.No == 253)
                    {
                        lastTimestamp = value;
                    }
                    fieldValues.Add(value);
                }

                // Global numbers 19, 20 and 21 go to the lap, record and event decoders; other
                // messages are read and dropped.
                switch (messageType.MessageNum)
                {
                    case 19:
                        DecodeLap(messageType, fieldValues);
                        break;
                    case 20:
                        DecodeRecord(messageType, fieldValues);
                        break;
                    case 21:
                        DecodeEvent(messageType, fieldValues);
                        break;
                }
            }
            return bytesRead;
        }

        /// <summary>
        /// Reads the header's size byte, then a byte and a 16-bit value that are not kept, then the
        /// data size. The rest of the header is skipped, e.g. 6 bytes for a 14-byte header. Records
        /// are read until their summed sizes reach the data size, and the file is disposed even
        /// when parsing throws.
        /// </summary>
        public List<SourceTrack> ReadFile()
        {
            try
            {
                file = new BinaryReader(File.Open(fileInfo.FileName, FileMode.Open));
                int headerSize = file.ReadByte();
                file.ReadByte();
                file.ReadUInt16();
                int dataSize = file.ReadInt32();
                int chars = headerSize - 8;
                byte[] header = file.ReadBytes(chars);
                for (int cnt = 0; cnt < dataSize; )
                {
                    cnt += this.ReadRecord();
                }
                // All points go into one track with the summed lap calories.
                CreateTrack(totalCal);
            }
            finally
            {
                if (file != null)
                    file.Dispose();
            }
            return tracks;
        }
    }
}
