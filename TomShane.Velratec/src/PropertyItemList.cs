using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TomShane.Velratec
{
	/// <summary>
	/// One row of the property list: the field's label on the left, its value on the right.
	/// </summary>
	class PropertyItem : Control
	{
		private string label;
		private object value;

		public PropertyItem()
		{
			// SupportsTransparentBackColor has to be set before BackColor becomes transparent, or
			// WinForms throws.
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
		}

		public string Label
		{
			get { return this.label; }
			set { this.label = value; this.Invalidate(); }
		}

		public object Value
		{
			get { return this.value; }
			set { this.value = value; this.Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Label and value share the same bounds, inset 4 px on each side. The label is drawn
			// left with an ellipsis and the value right without one, so a long value can overlap
			// the label.
			Rectangle bounds = new Rectangle(4, 0, this.Width - 8, this.Height);
			TextRenderer.DrawText(e.Graphics, this.label, this.Font, bounds, SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			TextRenderer.DrawText(e.Graphics, Convert.ToString(this.value), this.Font, bounds, this.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
		}
	}

	/// <summary>
	/// The property list's rows by name ("Category.Property"); a row is made the first time its name is asked for.
	/// </summary>
	class PropertyItemList
	{
		private Dictionary<string, PropertyItem> items = new Dictionary<string, PropertyItem>();

		public PropertyItem this[string name]
		{
			get
			{
				PropertyItem item;
				// The same name always returns the same row, and rows are never removed. A null
				// name throws from the dictionary.
				if (!this.items.TryGetValue(name, out item))
				{
					item = new PropertyItem() { Name = name };
					this.items.Add(name, item);
				}
				return item;
			}
		}
	}
}
