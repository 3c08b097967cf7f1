using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
	/// <summary>
	/// Base of the pages a dialog shows in its frame. A page reads its texts from the section of the
	/// dialog that hosts it (unless its OnLocalizeStrings sets other Strings); when it is first shown it runs
	/// OnLocalizeStrings, OnSetupEditors, OnLoadLayout and OnLoadOptions, and when its dialog closes
	/// OnSaveOptions and OnSaveLayout.
	/// </summary>
	class BasePage : XtraUserControl
	{
		public BasePage()
		{
		}

		/// <summary>
		/// A page that edits objects of the dialog's session.
		/// </summary>
		public BasePage(Session session)
		{
			this.Session = session;
		}

		protected Session Session { get; private set; }

		protected Localization Strings { get; set; }

		protected virtual void OnLocalizeStrings() { }

		protected virtual void OnSetupEditors() { }
		protected virtual void OnLoadLayout() { }
		protected virtual void OnSaveLayout() { }
		protected virtual void OnLoadOptions() { }
		protected virtual void OnSaveOptions() { }

		protected override void OnLoad(EventArgs e)
		{
			if (!this.DesignMode)
			{
				// pages that do not call the base OnLocalizeStrings read these too
				if (this.Strings == null)
					this.Strings = new Localization(this.FindForm().GetType().Name);
				this.OnLocalizeStrings();
				this.OnSetupEditors();
				this.OnLoadLayout();
				this.OnLoadOptions();
				// The page saves its options and layout when its dialog closes.
				this.FindForm().FormClosed += this.FormClosed;
			}
			base.OnLoad(e);
		}

		/// <summary>
		/// A page whose designer set no size keeps the default one, smaller than its controls: placed in its frame,
		/// it first grows to hold them (with their left and top margins), so that those anchored right or bottom stay inside.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// Without controls, Max and Min would throw on the empty sequence.
			if (this.Parent == null || this.Controls.Count == 0)
				return;
			Control[] controls = this.Controls.Cast<Control>().ToArray();
			// Controls from Left 16 to Right 224 need a width of 240, a right margin as wide as
			// the left one.
			int width = controls.Max(x => x.Right) + controls.Min(x => x.Left);
			int height = controls.Max(x => x.Bottom) + controls.Min(x => x.Top);
			// A page that is already large enough is left as it is; it never shrinks.
			if (width <= this.ClientSize.Width && height <= this.ClientSize.Height)
				return;
			// Taken before resizing, because the resize moves and stretches the anchored controls.
			Rectangle[] bounds = controls.Select(x => x.Bounds).ToArray();
			this.SuspendLayout();
			this.ClientSize = new Size(Math.Max(width, this.ClientSize.Width), Math.Max(height, this.ClientSize.Height));
			// set again, each control measures its anchors from the new size
			for (int i = 0; i < controls.Length; i++)
				controls[i].Bounds = bounds[i];
			this.ResumeLayout(false);
		}

		private void FormClosed(object sender, FormClosedEventArgs e)
		{
			((Form)sender).FormClosed -= this.FormClosed;
			this.OnSaveOptions();
			this.OnSaveLayout();
		}
	}
}
