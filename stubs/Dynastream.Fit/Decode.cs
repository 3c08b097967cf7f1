// Stand-in for Garmin's FIT SDK (Dynastream.Fit), written from Velratec's calls alone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Dynastream.Fit
{
	/// <summary>
	/// Reads a FIT file: the file header, definition and data messages (compressed time stamps
	/// included) and the CRC, and raises MesgEvent for every data message.
	/// </summary>
	public class Decode
	{
		/// <summary>
		/// Decodes a FIT stream into Mesg objects raised through MesgEvent. Definition messages are
		/// kept by their local number, and each data message is read field by field using its
		/// definition. Compressed headers rebuild the time stamp.
		/// </summary>
		private class FieldDef
		{
			public byte Num;
			public int Size;
			public int BaseType;
		}

		private class MesgDef
		{
			public ushort Num;
			public bool BigEndian;
			public List<FieldDef> Fields = new List<FieldDef>();
			public int DeveloperSize;
		}

		// sizes of the base types, by the low five bits of the base type byte
		private static readonly int[] typeSizes = { 1, 1, 1, 2, 2, 4, 4, 1, 4, 8, 1, 2, 4, 1, 8, 8, 8 };

		// scale and offset of the profile's scaled fields: message, field, scale, offset
		private static readonly double[,] scales =
		{
			{ MesgNum.Record, 2, 5, 500 },	// altitude, m
			{ MesgNum.Record, 5, 100, 0 },	// distance, m
			{ MesgNum.Record, 6, 1000, 0 },	// speed, m/s
			{ MesgNum.Record, 9, 100, 0 },	// grade, %
		};

		private const byte TimestampField = 253;

		public event MesgEventHandler MesgEvent;

		public bool IsFIT(Stream stream)
		{
			long position = stream.Position;
			try
			{
				byte[] header = new byte[12];
				return stream.Read(header, 0, 12) == 12 && header[0] >= 12 && Encoding.ASCII.GetString(header, 8, 4) == ".FIT";
			}
			finally
			{
				stream.Position = position;
			}
		}

		public bool CheckIntegrity(Stream stream)
		{
			long position = stream.Position;
			try
			{
				var reader = new BinaryReader(stream);
				int headerSize = reader.ReadByte();
				stream.Position = position + 4;
				long length = headerSize + reader.ReadUInt32() + 2;
				if (stream.Length - position < length)
					return false;
				stream.Position = position;
				ushort crc = 0;
				for (long i = 0; i < length; i++)
					crc = Crc(crc, reader.ReadByte());
				return crc == 0;
			}
			catch (EndOfStreamException)
			{
				return false;
			}
			finally
			{
				stream.Position = position;
			}
		}

		public bool Read(Stream stream)
		{
			if (!IsFIT(stream))
				throw new InvalidDataException("Not a FIT file.");

			var reader = new BinaryReader(stream);
			long start = stream.Position;
			int headerSize = reader.ReadByte();
			stream.Position = start + 4;
			long end = start + headerSize + reader.ReadUInt32();
			stream.Position = start + headerSize;

			var definitions = new MesgDef[16];
			uint timestamp = 0;

			while (stream.Position < end)
			{
				byte header = reader.ReadByte();
				bool compressed = (header & 0x80) != 0;
				int local = compressed ? (header >> 5) & 0x03 : header & 0x0F;

				if (!compressed && (header & 0x40) != 0)
				{
					definitions[local] = ReadDefinition(reader, (header & 0x20) != 0);
					continue;
				}

				MesgDef def = definitions[local];
				if (def == null)
					throw new InvalidDataException("Data message without a definition.");

				var mesg = new Mesg(def.Num);
				foreach (FieldDef field in def.Fields)
				{
					byte[] data = reader.ReadBytes(field.Size);
					if (data.Length < field.Size)
						throw new EndOfStreamException();
					object value = ReadValue(data, field.BaseType, def.BigEndian);
					if (field.Num == TimestampField && value is uint)
						timestamp = (uint)value;
					mesg.fields.Add(new Field(field.Num, Scale(def.Num, field.Num, value)));
				}
				// Developer fields are skipped here, while the FIT SDK decodes them and hands them
				// on with the message.
				reader.ReadBytes(def.DeveloperSize);

				if (compressed)
				{
					// the header holds the low five bits of the time stamp; they roll over from the last one
					uint offset = (uint)(header & 0x1F);
					timestamp = (timestamp & ~0x1Fu) + offset + (offset < (timestamp & 0x1F) ? 0x20u : 0u);
					mesg.fields.Add(new Field(TimestampField, timestamp));
				}

				if (MesgEvent != null)
					MesgEvent(this, new MesgEventArgs(mesg));
			}

			return true;
		}

		private static MesgDef ReadDefinition(BinaryReader reader, bool developerData)
		{
			var def = new MesgDef();
			reader.ReadByte(); // reserved
			def.BigEndian = reader.ReadByte() == 1;
			byte[] num = reader.ReadBytes(2);
			def.Num = (ushort)(def.BigEndian ? num[0] << 8 | num[1] : num[1] << 8 | num[0]);

			int count = reader.ReadByte();
			for (int i = 0; i < count; i++)
			{
				var field = new FieldDef { Num = reader.ReadByte(), Size = reader.ReadByte(), BaseType = reader.ReadByte() & 0x1F };
				if (field.BaseType >= typeSizes.Length)
					throw new InvalidDataException("Unknown base type.");
				def.Fields.Add(field);
			}

			if (developerData)
			{
				count = reader.ReadByte();
				for (int i = 0; i < count; i++)
				{
					reader.ReadByte();
					def.DeveloperSize += reader.ReadByte();
					reader.ReadByte();
				}
			}
			return def;
		}

		private static object ReadValue(byte[] data, int baseType, bool bigEndian)
		{
			if (baseType == 7)
			{
				int length = Array.IndexOf(data, (byte)0);
				return Encoding.UTF8.GetString(data, 0, length < 0 ? data.Length : length);
			}

			int size = typeSizes[baseType];
			if (data.Length < size)
				return data;

			// an array field gives its first element
			byte[] bytes = new byte[size];
			Array.Copy(data, bytes, size);
			if (bigEndian != !BitConverter.IsLittleEndian)
				Array.Reverse(bytes);

			switch (baseType)
			{
				case 1: return (sbyte)bytes[0];
				case 3: return BitConverter.ToInt16(bytes, 0);
				case 4:
				case 11: return BitConverter.ToUInt16(bytes, 0);
				case 5: return BitConverter.ToInt32(bytes, 0);
				case 6:
				case 12: return BitConverter.ToUInt32(bytes, 0);
				case 8: return BitConverter.ToSingle(bytes, 0);
				case 9: return BitConverter.ToDouble(bytes, 0);
				case 14: return BitConverter.ToInt64(bytes, 0);
				case 15:
				case 16: return BitConverter.ToUInt64(bytes, 0);
				default: return bytes[0];
			}
		}

		private static object Scale(ushort mesgNum, byte fieldNum, object value)
		{
			for (int i = 0; i < scales.GetLength(0); i++)
			{
				if (scales[i, 0] == mesgNum && scales[i, 1] == fieldNum && !(value is byte[]))
					return (float)(Convert.ToDouble(value) / scales[i, 2] - scales[i, 3]);
			}
			return value;
		}

		/// <summary>The FIT CRC-16 (polynomial 0x8005, reflected), one byte at a time.</summary>
		private static ushort Crc(ushort crc, byte value)
		{
			crc ^= value;
			for (int i = 0; i < 8; i++)
				crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
			return crc;
		}
	}
}
