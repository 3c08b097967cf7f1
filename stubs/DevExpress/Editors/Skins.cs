// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Drawing
{
	[Flags]
	public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

	/// <summary>What a painter draws in: the Graphics of a paint event.</summary>
	public class GraphicsCache : IDisposable
	{
		public GraphicsCache(PaintEventArgs e) { Graphics = e.Graphics; }
		public GraphicsCache(Graphics g) { Graphics = g; }
		public Graphics Graphics { get; }
		public void Dispose() { }
	}

	public class ObjectInfoArgs
	{
		public Rectangle Bounds { get; set; }
		public ObjectState State { get; set; }
	}

	public abstract class ObjectPainter
	{
		public abstract void DrawObject(ObjectInfoArgs e, GraphicsCache cache);

		public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs e) { painter.DrawObject(e, cache); }
	}
}

namespace DevExpress.Skins
{
	public class SkinElement
	{
		public SkinElement(string name) { Name = name; }
		public string Name { get; }
	}

	public class Skin
	{
		readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();

		public SkinElement this[string name]
		{
			get
			{
				SkinElement e;
				if (!elements.TryGetValue(name, out e))
					elements[name] = e = new SkinElement(name);
				return e;
			}
		}
	}

	public static class RibbonSkins
	{
		public const string SkinButton = "Button";
		static readonly Skin skin = new Skin();
		/// <summary>
		/// Ignores the look and feel and returns one shared skin, where DevExpress returns the skin
		/// that look and feel uses.
		/// </summary>
		public static Skin GetSkin(UserLookAndFeel lookAndFeel) { return skin; }
	}

	/// <summary>A skin element to draw in Bounds; ImageIndex picks its state (0 normal, 1 hot, 2 pressed, 3 checked, 4 hot checked, 5 disabled).</summary>
	public class SkinElementInfo : ObjectInfoArgs
	{
		public SkinElementInfo(SkinElement element, Rectangle bounds) { Element = element; Bounds = bounds; }
		public SkinElement Element { get; }
		public int ImageIndex { get; set; }
	}

	/// <summary>Draws a skin element as a plain button face.</summary>
	public class SkinElementPainter : ObjectPainter
	{
		public static SkinElementPainter Default { get; } = new SkinElementPainter();

		/// <summary>
		/// Fills a system colour and a border chosen by ImageIndex instead of drawing the element's
		/// skin images as DevExpress does; index 5 gets the normal face.
		/// </summary>
		public override void DrawObject(ObjectInfoArgs e, GraphicsCache cache)
		{
			int index = e is SkinElementInfo i ? i.ImageIndex : 0;
			Color face = index == 1 || index == 4 ? SystemColors.ControlLight : index == 2 || index == 3 ? SystemColors.ControlDark : SystemColors.Control;
			Rectangle r = e.Bounds;
			using (var b = new SolidBrush(face))
				cache.Graphics.FillRectangle(b, r);
			ControlPaint.DrawBorder(cache.Graphics, r, SystemColors.ControlDarkDark, index == 2 || index == 3 ? ButtonBorderStyle.Inset : ButtonBorderStyle.Solid);
		}
	}
}
