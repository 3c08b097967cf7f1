/*
 * A borderless form sized to a bitmap paints that bitmap as its background, and a small status
 * line over it when a status string is set. Setting Status repaints at once and pumps the message
 * queue, so progress text shows up during long work on the UI thread. The static SplashScreen
 * holder keeps one view and shows it non-modally, with an optional blocking pause. It forwards
 * status text only while a view exists and disposes the view on Close.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Threading;

namespace TomShane.Velratec
{
    /// <summary>
    /// Splash Form
    /// </summary>
    internal class SplashScreenView : Form
    {
        private Bitmap image;
        private string status;

        public string Status
        {
            get { return status; }
            set 
            {
                status = value;
                // Refresh paints synchronously, and DoEvents then runs other pending messages, so
                // the window keeps updating while the caller holds the thread.
                Refresh();
                System.Windows.Forms.Application.DoEvents();
            }
        }

        protected Bitmap Image
        {
            get { return image; }
        }

        public SplashScreenView(Bitmap image)
        {
            InitializeComponent();
            this.image = image;
            this.DoubleBuffered = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.TopMost = false;
            this.Width = image.Width;
            this.Height = image.Height;
            this.ShowInTaskbar = true;
            this.Text = Application.ProductName;
            this.CenterToScreen();
            // Centred on screen, then moved 64 pixels up.
            this.Top -= 64;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreenView));
            this.SuspendLayout();
            // 
            // SplashScreenView
            // 
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SplashScreenView";
            this.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (status == null || status == "")
            {
                e.Graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                return;
            }

            Font font = new Font ("Tahoma", 7f);
            Brush brush = new SolidBrush(Color.FromArgb(200, 0, 0, 0));
            try
            {
                // Clipping to the band around the status line limits redrawing to that area, so
                // the rest of the window keeps what was painted before.
                Rectangle region = new Rectangle(96, 240, 260, 80);
                e.Graphics.Clip = new Region(region);
                e.Graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                e.Graphics.DrawString(status, font, brush, new PointF(104, 280));
            }
            finally
            {
                brush.Dispose();
                font.Dispose();
            }
        }
    }

    internal static class SplashScreen
    {
        private static SplashScreenView view;

        public static string Status
        {
            set { if (view != null) view.Status = value; }
        }

        public static void Show(int delay)
        {
            if (view == null)
            {
                view = new SplashScreenView(Properties.Resources.SplashScreen);
            }

            view.Show();

            // Sleep blocks the calling thread for delay milliseconds; zero or negative skips the
            // pause.
            if (delay > 0)
                Thread.Sleep(delay);
        }

        public static void Close()
        {
            if (view != null)
            {
                view.Close();
                view.Dispose();
                view = null;
            }
        }
    }
}
