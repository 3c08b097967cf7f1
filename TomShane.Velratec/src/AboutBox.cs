/*
 * Shows the splash image as a modal about dialog owned by the main module's view, creating the
 * view lazily and reusing it while the field holds one. A click, or the Escape, Space or Enter
 * key, closes and disposes the view and clears the field, so the next Show builds a fresh one with
 * fresh handlers.
 */
using System;
using System.Windows.Forms;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
    /// <summary>
    /// Dialog to show application's about window
    /// </summary>
    internal static class AboutBox
    {
        /// <summary>
        /// About view
        /// </summary>
        private static AboutView view;

        /// <summary>
        /// Show the dialog
        /// </summary>
        public static void Show()
        {
            if (view == null)
            {
                view = new AboutView(Properties.Resources.SplashScreen);
            }

            // An empty status makes the splash background draw the bare image, so only AboutView's
            // own text appears over it.
            view.Status = "";
            view.Click += new EventHandler(form_Click);
            view.KeyDown += new KeyEventHandler(view_KeyDown);
            view.ShowDialog(Context.MainModule.View);
        }

        private static void view_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
            {
                Close();
            }
        }

        private static void form_Click(object sender, EventArgs e)
        {
            Close();
        }

        private static void Close()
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
