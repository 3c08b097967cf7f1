/*
 * Paints a toggle button with the ribbon button skin, then centres its image from the image
 * collection on top. While the button is checked, it draws a darkened copy of that image instead.
 * OnPaint draws everything itself and does not call the base painter. AlterImage changes only a
 * cloned bitmap, so the image held in the collection stays as it is.
 */
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.Utils;
using DevExpress.LookAndFeel;

namespace TomShane.Velratec
{
	class CheckIcon : CheckButton
	{
		UserLookAndFeel lookAndFeel;
		public CheckIcon()
			: base()
		{
			this.lookAndFeel = new UserLookAndFeel(this);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			SkinElement skin = RibbonSkins.GetSkin(lookAndFeel)[RibbonSkins.SkinButton];
			SkinElementInfo ee = new SkinElementInfo(skin, new Rectangle(0, 0, this.Width, this.Height));
			CheckButtonViewInfo cv = ViewInfo as CheckButtonViewInfo;
			// The view-info state picks which frame of the skin element to draw; a state with no
			// case leaves ImageIndex unset.
			switch (cv.State)
			{
				case ObjectState.Normal:
					ee.ImageIndex = this.isMouseDown ? 2 : 0;
					break;
				case ObjectState.Hot:
					ee.ImageIndex = 1;
					break;
				case ObjectState.Pressed:
					ee.ImageIndex = 3;
					break;
				case ObjectState.Selected:
					ee.ImageIndex = 3;
					break;
				case ObjectState.Disabled:
					ee.ImageIndex = 5;
					break;
				case ObjectState.Hot | ObjectState.Pressed:
					ee.ImageIndex = this.isMouseDown ? 2 : 4;
					break;
			}
			GraphicsCache cache = new GraphicsCache(e);
			try
			{
				ObjectPainter.DrawObject(cache, SkinElementPainter.Default, ee);
				ImageCollection il = this.ImageList as ImageCollection;
				Image img = null;
				if (il != null && ImageIndex >= 0)
				{
					img = il.Images[this.ImageIndex];
					if (img != null)
					{
						// The darkening runs on a clone, so the collection's own image is never
						// altered; the clone is disposed after drawing.
						Bitmap bmp = (Bitmap)img.Clone();
						if (this.Checked) this.AlterImage(bmp);
						Rectangle rect = new Rectangle(this.Width / 2 - img.Width / 2, this.Height / 2 - img.Height / 2, img.Width, img.Height);
						e.Graphics.DrawImage(bmp, rect);
						bmp.Dispose();
					}
				}
			}
			finally
			{
				if (cache != null)
				{
					cache.Dispose();
				}
			}
		}

		private void AlterImage(Bitmap bmp)
		{
			for (int x = 0; x < bmp.Width; x++)
			{
				for (int y = 0; y < bmp.Height; y++)
				{
					Color p = bmp.GetPixel(x, y);
					// Alpha is kept and each colour channel is scaled to a quarter, truncating, so
					// a pixel of (255, 200, 10) becomes (63, 50, 2).
					p = Color.FromArgb(p.A, (int)(p.R * 0.25), (int)(p.G * 0.25), (int)(p.B * 0.25));
					bmp.SetPixel(x, y, p);
				}
			}
		}
	}
}
