/*
 * Defines two XPO value converters that both store byte arrays. Track points are serialized with
 * BinaryFormatter and compressed with Helpers.CompressData, and reading decompresses and
 * deserializes them. Images are stored as PNG bytes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.Xpo.Metadata;

namespace TomShane.Velratec
{
	/// <summary>
	/// Stores an activity's track points as one compressed binary value.
	/// </summary>
	class TrackConverter : ValueConverter
	{
		public override Type StorageType => typeof(byte[]);

		public override object ConvertToStorageType(object value)
		{
			if (value == null)
				return null;

			using (var stream = new MemoryStream())
			{
				// Reading casts the result to TrackPointCollection, so a value stored here reads
				// back only if it is of that type.
				new BinaryFormatter().Serialize(stream, value);
				return Helpers.CompressData(stream.ToArray());
			}
		}

		public override object ConvertFromStorageType(object value)
		{
			var data = value as byte[];
			// Missing or empty storage reads back as an empty collection, so callers never get a
			// null track.
			if (data == null || data.Length == 0)
				return new TrackPointCollection();

			using (var stream = new MemoryStream(Helpers.DecompressData(data)))
				return (TrackPointCollection)new BinaryFormatter().Deserialize(stream);
		}
	}

	/// <summary>
	/// Stores an image as PNG bytes.
	/// </summary>
	class ImageValueConverter : ValueConverter
	{
		public override Type StorageType => typeof(byte[]);

		public override object ConvertToStorageType(object value)
		{
			var image = value as Image;
			if (image == null)
				return null;

			using (var stream = new MemoryStream())
			{
				// Every image is re-encoded as PNG, whatever format it was loaded from.
				image.Save(stream, ImageFormat.Png);
				return stream.ToArray();
			}
		}

		public override object ConvertFromStorageType(object value)
		{
			var data = value as byte[];
			// A null or empty column gives no image.
			if (data == null || data.Length == 0)
				return null;

			// Image.FromStream needs its stream for the life of the image
			return Image.FromStream(new MemoryStream(data));
		}
	}
}
