/*
 * Parses a binary scale file and returns its weight readings as ScaleData. ReadFile skips the file
 * header, then calls ReadRecord repeatedly until the declared data size is used up. ReadRecord
 * tells definition records from data records by their header byte. Definition records are stored
 * in messageTypes, keyed by local type, and every later data record with that local type is laid
 * out by that definition. Only message number 30 is decoded, through DecodeRecord, into the shared
 * data list.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TomShane.Velratec
{
    internal class ScaleReader
    {
        /// <summary>
        /// Base type numbers are the low five bits of a field's base-type byte and must be below
        /// this count, otherwise ReadRecord throws.
        /// </summary>
        public const int BaseTypeNamesSize = 14;

        private string fileName;
        /// <summary>
        /// Opened and closed by ReadFile, so the Read* helpers work only while ReadFile is running.
        /// </summary>
        private BinaryReader file;

        /// <summary>
        /// Maps a local message type (0 to 15) to the most recent definition read for it, so a
        /// later definition replaces the earlier one for that slot.
        /// </summary>
        private Dictionary<int, FitDefinition> messageTypes = new Dictionary<int, FitDefinition>();
        private DateTime baseTime = new DateTime(1989, 12, 31, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Every decoded reading is appended here; ReadFile returns this same list, so a second
        /// ReadFile on the same instance adds to the earlier results.
        /// </summary>
        private List<ScaleData> data = new List<ScaleData>();

        private class FitField
        {
            public int No;
            public int Type;
            public int Size;
        }

        private class FitDefinition
        {
            public int MessageNum;
            public int Architecture;
            public List<FitField> Fields = new List<FitField>();
        }

        public ScaleReader(string fileName)
        {
            this.fileName = fileName; 
        }

        /// <summary>
        /// Each helper adds the number of bytes it consumed to count, which lets ReadRecord report
        /// the record length to the loop in ReadFile.
        /// </summary>
        private int ReadByte(ref int count)
        {
            byte b = file.ReadByte();
            count++;
            return 0xFF & b;
        }

        /// <summary>
        /// BinaryReader reads little-endian, so a big-endian field swaps its two bytes afterwards;
        /// for example, stored bytes 12 34 are read as 0x3412 and returned as 0x1234.
        /// </summary>
        private int ReadShort(ref int count, bool bigEndian = false)
        {
            ushort b = file.ReadUInt16();
            count += 2;
            if (!bigEndian)
                return 0xFFFF & b;
            else
                return 0xFFFF & (((b >> 8) & 0x00FF) | ((b << 8) & 0xFF00));
        }

        /// <summary>
        /// Same swap over four bytes; the unsigned value is cast to int, so values at or above
        /// 0x80000000 come back negative.
        /// </summary>
        private int ReadLong(ref int count, bool bigEndian = false)
        {
            uint b = file.ReadUInt32();
            count += 4;
            if (!bigEndian)
                return (int)b;
            else
                return (int)(((b >> 24) & 0x000000FF) |
                        ((b >> 8) & 0x0000FF00) |
                        ((b << 8) & 0x00FF0000) |
                        ((b << 24) & 0xFF000000));
        }

        /// <summary>
        /// Reads exactly one record and returns how many bytes it consumed, including the header
        /// byte.
        /// </summary>
        private int ReadRecord()
        {
            int count = 0;
            int recordHeader = ReadByte(ref count);

            // is this a definition message?
            if ((recordHeader & 0x80) == 0 && ((recordHeader & 0x40) > 0))
            {
                int localMessageType = recordHeader & 0x0F;

                ReadByte(ref count); // reserved;
                // An architecture byte of 1 makes this definition's multi-byte values big-endian,
                // both the message number read next and every field of later data records.
                int architecture = ReadByte(ref count); // architecture
                int messageNum = ReadShort(ref count, architecture == 1);
                int numberOfFields = ReadByte(ref count);

                // A fresh definition replaces any earlier one, so fields from an old layout are
                // never mixed into the new one.
                if (!messageTypes.ContainsKey(localMessageType))
                    messageTypes.Add(localMessageType, new FitDefinition());
                else
                    messageTypes[localMessageType] = new FitDefinition();

                FitDefinition fitDef = messageTypes[localMessageType]; 
                fitDef.MessageNum = messageNum;
                fitDef.Architecture = architecture;

                // Each field entry is three bytes: field number, size in bytes, and base type.
                for (int i = 0; i < numberOfFields; i++)
                {
                    fitDef.Fields.Add(new FitField());
                    FitField fitFld = fitDef.Fields[fitDef.Fields.Count - 1]; 

                    int defNum = ReadByte(ref count);
                    int size = ReadByte(ref count);
                    fitFld.Size = size;

                    int baseType = ReadByte(ref count);
                    int baseTypeNumb = (baseType & 0x1F);

                    if (baseTypeNumb >= BaseTypeNamesSize)
                        throw new Exception("Unknown base type.");

                    fitFld.Type = baseTypeNumb;
                    fitFld.No = defNum;
                }
            }
            else
            {
                // With bit 0x80 set, the local type sits in bits 5 and 6 (0 to 3); otherwise it is
                // the low four bits, as in a definition header.
                int localMessageType = 0;

                if ((recordHeader & 0x80) > 0)
                {
                    localMessageType = (recordHeader >> 5) & 0x03;
                }
                else
                {
                    localMessageType = recordHeader & 0x0F;
                }

                // The indexer throws KeyNotFoundException if no definition has been read yet for
                // this local type.
                FitDefinition fitDef = messageTypes[localMessageType];
                List<int> values = new List<int>();                

                foreach (FitField fitFld in fitDef.Fields)
                {
                    int value;

                    // Only 1, 2 and 4-byte fields can be read; any other size stops the whole
                    // parse with an exception.
                    switch (fitFld.Size)
                    {
                        case 1:
                            value = ReadByte(ref count);
                            break;
                        case 2:
                            value = ReadShort(ref count, fitDef.Architecture == 1);
                            break;
                        case 4:
                            value = ReadLong(ref count, fitDef.Architecture == 1);
                            break;
                        default:
                            throw new Exception("Unsupported field size.");
                    }

                    // Field 0 of message 0 is checked as it is read, so a file whose value there
                    // is not 9 is rejected before any further record is decoded.
                    if (fitDef.MessageNum == 0 && fitFld.No == 0 && value != 9)
                        throw new Exception("Not a weight measurement file.");

                    values.Add(value);
                }

                // Records of every other message number are read so that the byte count stays
                // right, and then dropped.
                switch (fitDef.MessageNum)
                {
                    case 30:
                        DecodeRecord(fitDef, values);
                        break;
                }
            }

            return count;
        }

        /// <summary>
        /// values lines up by index with def.Fields, so the field number of each position decides
        /// which property gets it; field numbers not listed, such as 6, are ignored.
        /// </summary>
        private void DecodeRecord(FitDefinition def, List<int> values)
        {
            int count = 0;
            ScaleData item = new ScaleData();

            foreach (FitField fitFld in def.Fields)
            {
                int value = values[count++];

                switch (fitFld.No)
                {
                    case 0:
                        // 0xFFFF marks an unset 2-byte value and becomes 0; otherwise the value is
                        // scaled by 1/100, so 7550 gives 75.5.
                        item.Weight = value != 0xFFFF ? value / 100.0 : 0;
                        break;
                    case 1:
                        item.BodyFatRatio = value != 0xFFFF ? value / 100.0 : 0;
                        break;
                    case 2:
                        item.BodyWater = value != 0xFFFF ? value / 100.0 : 0;
                        break;
                    case 3:
                        item.VisceralFatMass = value != 0xFFFF ? value / 100.0 : 0;
                        break;
                    case 4:
                        item.BoneMass = value != 0xFFFF ? value / 100.0 : 0;
                        break;
                    case 5:
                        item.MuscleMass = value != 0xFFFF ? value / 100.0 : 0; ;
                        break;
                    case 7: // cals per day at rest
                        // Stored in quarter units, so 6800 gives 1700.
                        item.BasalMetabolicRate = value != 0xFFFF ? value / 4.0 : 0;
                        break;
                    case 8:
                        // One-byte fields use 0xFF as the unset marker and are kept unscaled.
                        item.PhysiqueRating = value != 0xFF ? value : 0;
                        break;
                    case 9: // total cals per day
                        item.ActiveMetabolicRate = value != 0xFFFF ? value / 4.0 : 0;
                        break;
                    case 10:
                        item.MetabolicAge = value != 0xFF ? value : 0;
                        break;
                    case 11:
                        item.VisceralRating = value != 0xFF ? value : 0;
                        break;
                    case 253: // timestamp (s since 1989-12-31 00:00:00)
                        // value is whole seconds after baseTime; for example, 86400 gives one day
                        // after it.
                        item.Date = baseTime.AddSeconds(value);
                        break;
                }
            }

            data.Add(item);
        }

        public List<ScaleData> ReadFile()
        {
            file = new BinaryReader(File.Open(fileName, FileMode.Open));

            try
            {
                // The fixed part of the header is 8 bytes: size, protocol version, profile version
                // and data size.
                int headerSize = file.ReadByte();
                file.ReadByte(); // protocol ver
                file.ReadUInt16(); // profile ver
                int dataSize = file.ReadInt32();

                int remainingHeader = headerSize - 8;
                // Skips whatever header bytes follow the fixed 8; for a 14-byte header that is 6
                // bytes.
                byte[] stuffHeader = file.ReadBytes(remainingHeader);

                // Stops once the bytes consumed reach dataSize, so anything after the data section
                // is never read.
                for (int i = 0; i < dataSize; i += ReadRecord())
                {
                    // read record based on it's size
                }
            }
            finally
            {
                file.Close();
                file.Dispose();
            }

            return data;
        }
    }
}
