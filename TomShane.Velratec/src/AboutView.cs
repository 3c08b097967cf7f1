/*
 * Draws the about text over the splash background. It writes a version line built from a localized
 * caption, the product version and the data file version, then a grey registration caption with
 * the activation user below it. The font and the semi-transparent black brush are created on each
 * paint and disposed in finally.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

namespace TomShane.Velratec
{
    /// <summary>
    /// About Form
    /// </summary>
    internal class AboutView : SplashScreenView
    {
        public AboutView(Bitmap image)
          : base(image)
        {
            this.ShowInTaskbar = false;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // With an empty status the base paints only the image, so the text below lands on a
            // clean background.
            base.OnPaintBackground(e);

            Font font = new Font ("Tahoma", 7f);
            Brush brush = new SolidBrush(Color.FromArgb(200, 0, 0, 0));
            // Same origin as the splash status line, so the version line takes that place.
            int left = 104;
            int top = 280;

            try
            {
                string text = string.Format("{0} {1} ({2})", Global.Strings["AboutView.Version"], Application.ProductVersion, Model.SystemData.GetDatafileVersion());
                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                e.Graphics.DrawString(text, font, brush, new PointF(left, top));


                string caption = Global.Strings["AboutView.RegisteredTo"];
                string value = ActivationKeeper.User;
                SizeF valueSize = e.Graphics.MeasureString(value, font);
                SizeF captionSize = e.Graphics.MeasureString(caption, font);
                // Caption and user rows sit 24 and 40 pixels below the version line.
                e.Graphics.DrawString(caption, font, Brushes.DarkGray, new PointF(left, top + 24));
                e.Graphics.DrawString(value, font, brush, new PointF(left, top + 40));
            }
            finally
            {
                brush.Dispose();
                font.Dispose();
            }
        }
    }
}
