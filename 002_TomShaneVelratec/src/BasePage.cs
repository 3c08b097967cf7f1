using System;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
	/// <summary>
	/// Base of the pages a dialog shows in its frame. A page reads its texts from the section of the
	/// dialog that hosts it (unless OnLocalizeStrings sets Strings first); when it is first shown it runs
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

		protected virtual void OnLocalizeStrings()
		{
			if (this.Strings == null)
				this.Strings = new Localization(this.FindForm().GetType().Name);
		}

		protected virtual void OnSetupEditors() { }
		protected virtual void OnLoadLayout() { }
		protected virtual void OnSaveLayout() { }
		protected virtual void OnLoadOptions() { }
		protected virtual void OnSaveOptions() { }

		protected override void OnLoad(EventArgs e)
		{
			if (!this.DesignMode)
			{
				this.OnLocalizeStrings();
				this.OnSetupEditors();
				this.OnLoadLayout();
				this.OnLoadOptions();
				this.FindForm().FormClosed += this.FormClosed;
			}
			base.OnLoad(e);
		}

		private void FormClosed(object sender, FormClosedEventArgs e)
		{
			((Form)sender).FormClosed -= this.FormClosed;
			this.OnSaveOptions();
			this.OnSaveLayout();
		}
	}
}
