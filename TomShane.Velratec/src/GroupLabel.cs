/*
 * Paints a bold caption, followed by a horizontal line through the middle of the control. An
 * optional check button docked on the right can end the line earlier. That button stays hidden
 * until LockButtonVisible is set. Its image follows its Checked state through UpdateImage, which
 * runs whenever the state or either image changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
	/// <summary>
	/// The caption of a group of fields with a line drawn after it; on the right an optional lock
	/// button (CheckButton) that shows UpImage when released and DownImage when pressed.
	/// </summary>
	class GroupLabel : Control
	{
		private CheckButton checkButton = new CheckButton();
		private bool lockButtonVisible;
		private Image upImage;
		private Image downImage;

		public GroupLabel()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
			// A transparent BackColor is only accepted because SupportsTransparentBackColor is set
			// on the line above.
			this.BackColor = Color.Transparent;
			this.checkButton.Dock = DockStyle.Right;
			this.checkButton.Width = 20;
			this.checkButton.AllowFocus = false;
			this.checkButton.Visible = false;
			this.checkButton.CheckedChanged += (sender, e) => this.UpdateImage();
			this.Controls.Add(this.checkButton);
		}

		public CheckButton CheckButton
		{
			get { return this.checkButton; }
		}

		public string Caption
		{
			get { return this.Text; }
			// Invalidate makes the new text repaint at once, since the caption is drawn in
			// OnPaint.
			set { this.Text = value; this.Invalidate(); }
		}

		public bool LockButtonVisible
		{
			get { return this.lockButtonVisible; }
			set { this.lockButtonVisible = value; this.checkButton.Visible = value; this.Invalidate(); }
		}

		public Image UpImage
		{
			get { return this.upImage; }
			set { this.upImage = value; this.UpdateImage(); }
		}

		public Image DownImage
		{
			get { return this.downImage; }
			set { this.downImage = value; this.UpdateImage(); }
		}

		private void UpdateImage()
		{
			this.checkButton.Image = this.checkButton.Checked ? this.downImage : this.upImage;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Font font = new Font(this.Font, FontStyle.Bold))
			{
				Size size = TextRenderer.MeasureText(e.Graphics, this.Caption, font);
				// The text is centred vertically. For example, with Height 20 and a text height of
				// 14, y is 3 and the line sits at 10.
				int y = (this.Height - size.Height) / 2;
				TextRenderer.DrawText(e.Graphics, this.Caption, font, new Point(0, y), this.ForeColor);
				// The line ends 4 pixels before the button when the button shows. For example,
				// with the button at Left 180 and a caption 60 pixels wide, it runs from 64 to
				// 176. If there is no room, no line is drawn.
				int right = this.lockButtonVisible ? this.checkButton.Left - 4 : this.Width;
				int lineY = this.Height / 2;
				if (right > size.Width + 4)
					e.Graphics.DrawLine(SystemPens.ControlDark, size.Width + 4, lineY, right, lineY);
			}
		}
	}
}
