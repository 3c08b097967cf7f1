using System.Windows.Forms;

namespace TomShane.Velratec
{
	/// <summary>
	/// A module owns one view: the view is made by CreateView when it is first asked for,
	/// and the module is disposed when its view is closed; disposing the module disposes a view still open.
	/// </summary>
	abstract class BaseModule : Disposable, IModule
	{
		private IView view;

		public virtual IView View
		{
			get
			{
				// After disposal this returns null instead of making a new view.
				if (this.view == null && !this.IsDisposed)
					this.CreateView();
				return this.view;
			}
			set
			{
				// The old view is unhooked, so closing it later no longer disposes this module.
				if (this.view != null)
					this.view.FormClosed -= this.ViewClosed;
				this.view = value;
				if (this.view != null)
				{
					this.view.Module = this;
					this.view.FormClosed += this.ViewClosed;
				}
			}
		}

		protected abstract void CreateView();

		public virtual void Show()
		{
			this.View.Show();
		}

		public virtual void Close()
		{
			if (this.view != null)
				this.view.Close();
		}

		private void ViewClosed(object sender, FormClosedEventArgs e)
		{
			// a closed form disposes itself: the module lets go of it and goes too
			this.View = null;
			this.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.view != null)
			{
				IView closed = this.view;
				// Cleared before disposing, so the view's close cannot call back into this
				// Dispose.
				this.View = null;
				closed.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
