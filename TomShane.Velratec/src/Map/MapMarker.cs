using System.Collections.Generic;
using System.Drawing;
using System.IO;
using TomShane.Velratec.Core;

namespace TomShane.Velratec.Map
{
	/// <summary>
	/// An image at a geographic position; a small dot where the image file is missing.
	/// </summary>
	public class MapMarker : MapOverlay
	{
		/// <summary>
		/// One cache shared by all markers, keyed by path. A missing file is cached as null and is
		/// not looked for again.
		/// </summary>
		static Dictionary<string, Image> images = new Dictionary<string, Image>();

		IGeoPoint3 position;
		string imageUrl;

		public IGeoPoint3 Position { get { return position; } set { position = value; Invalidate(); } }

		/// <summary>
		/// Path of the marker's image file.
		/// </summary>
		public string ImageUrl { get { return imageUrl; } set { imageUrl = value; Invalidate(); } }

		/// <summary>
		/// The pixel of the image that stands on Position.
		/// </summary>
		public Point Anchor { get; set; }

		/// <summary>
		/// Shown as a tooltip when the marker listens to events.
		/// </summary>
		public string Text { get; set; }

		internal override void Draw(Graphics g)
		{
			if (position == null)
				return;
			Image image = GetImage(imageUrl);
			RectangleF r = GetBounds(image);
			// Markers wholly outside the client area are not drawn.
			if (!r.IntersectsWith(new RectangleF(PointF.Empty, Map.ClientSize)))
				return;
			if (image != null)
				g.DrawImage(image, r);
			else
			{
				g.FillEllipse(Brushes.White, r);
				g.DrawEllipse(Pens.DimGray, r);
			}
		}

		internal bool HitTest(PointF p)
		{
			return position != null && GetBounds(GetImage(imageUrl)).Contains(p);
		}

		RectangleF GetBounds(Image image)
		{
			PointF p = Map.ToClient(position);
			if (image == null)
				return new RectangleF(p.X - 4, p.Y - 4, 8, 8);
			return new RectangleF(p.X - Anchor.X, p.Y - Anchor.Y, image.Width, image.Height);
		}

		static Image GetImage(string url)
		{
			if (string.IsNullOrEmpty(url))
				return null;
			Image image;
			if (!images.TryGetValue(url, out image))
			{
				// the program builds the paths with Windows separators
				string file = url.Replace('\\', Path.DirectorySeparatorChar);
				image = File.Exists(file) ? Image.FromFile(file) : null;
				images[url] = image;
			}
			return image;
		}
	}
}
