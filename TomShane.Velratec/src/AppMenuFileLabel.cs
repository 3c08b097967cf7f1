using System;
using System.Drawing;
using System.Windows.Forms;

namespace TomShane.Velratec
{
	/// <summary>
	/// One recent project in the application menu: a shortcut caption and the project's name that raise
	/// LabelClick, and a pin (Image, or SelectedImage when Checked) that keeps the item in the list.
	/// </summary>
	class AppMenuFileLabel : Control
	{
		private Label lblText;
		private PictureBox picPin;
		private bool isChecked;
		private string caption = "";
		private Image image;
		private Image selectedImage;

		public event EventHandler LabelClick;

		public AppMenuFileLabel()
		{
			this.lblText = new Label();
			this.picPin = new PictureBox();
			this.lblText.Dock = DockStyle.Fill;
			this.lblText.TextAlign = ContentAlignment.MiddleLeft;
			// Only the text raises LabelClick; a click on the pin toggles Checked instead.
			this.lblText.Click += (sender, e) => { if (this.LabelClick != null) this.LabelClick(this, e); };
			this.picPin.Dock = DockStyle.Right;
			this.picPin.Width = 24;
			this.picPin.SizeMode = PictureBoxSizeMode.CenterImage;
			this.picPin.Click += (sender, e) => this.Checked = !this.Checked;
			this.Controls.Add(this.lblText);
			// The Fill label is added first, so the right-docked pin is laid out before it and the
			// label takes the space left.
			this.Controls.Add(this.picPin);
			this.Height = 24;
		}

		public bool Checked
		{
			get { return this.isChecked; }
			set
			{
				this.isChecked = value;
				this.picPin.Image = value ? this.selectedImage : this.image;
			}
		}

		public Image Image
		{
			get { return this.image; }
			// Shows the new image at once if it belongs to the current state.
			set { this.image = value; this.Checked = this.isChecked; }
		}

		public Image SelectedImage
		{
			get { return this.selectedImage; }
			set { this.selectedImage = value; this.Checked = this.isChecked; }
		}

		public string Caption
		{
			get { return this.caption; }
			set { this.caption = value; this.ShowText(); }
		}

		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; this.ShowText(); }
		}

		private bool autoHeight;

		/// <summary>
		/// When set, the item is as high as its text, wrapped to its width (a line of its font for a short name).
		/// </summary>
		public bool AutoHeight
		{
			set { this.autoHeight = value; this.FitHeight(); }
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// The height change raises this again, but with the same width FitHeight gives the
			// same height, so it settles.
			this.FitHeight();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			this.FitHeight();
		}

		private void FitHeight()
		{
			// Before the item has a width wider than the pin, its height is left as it is.
			int width = this.Width - this.picPin.Width;
			// Two wrapped lines of 13 px give 26 + 10 = 36; the font height keeps an empty text
			// one line high.
			if (this.autoHeight && width > 0)
				this.Height = Math.Max(this.Font.Height, this.lblText.GetPreferredSize(new Size(width, 0)).Height) + 10;
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			this.lblText.ForeColor = this.ForeColor;
		}

		private void ShowText()
		{
			// Without a caption only the text shows; caption "1" and text "Ride" give "1 Ride".
			this.lblText.Text = string.IsNullOrEmpty(this.caption) ? this.Text : this.caption + " " + this.Text;
			this.FitHeight();
		}
	}
}
