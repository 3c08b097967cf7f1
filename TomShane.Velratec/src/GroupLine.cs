using System.Drawing;
using System.Windows.Forms;

namespace TomShane.Velratec
{
	/// <summary>
	/// A horizontal line across its width that separates groups of fields.
	/// </summary>
	class GroupLine : Control
	{
		public GroupLine()
		{
			// ResizeRedraw repaints the whole control on resize, so the line always spans the
			// current width.
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int y = this.Height / 2;
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, this.Width, y);
		}
	}
}
