/*
 * A text editor built on ButtonEdit with its buttons removed, which selects all of its text when
 * it loses focus.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace TomShane.Velratec
{
	public class TextEditEx : ButtonEdit
	{
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			this.enter = true;
			// The reset is posted to the message queue, so enter stays true only for input handled
			// before it runs, such as the click that moved focus here.
			this.BeginInvoke(new MethodInvoker(this.ResetEnterFlag));
		}

		private void ResetEnterFlag()
		{
			this.enter = false;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			needSelect = this.enter;
		}
		bool enter = false;
		bool needSelect = false;
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (needSelect)
			{
				if (String.IsNullOrEmpty(this.SelectedText))
				{
				}
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			this.SelectAll();
		}

		public TextEditEx()
		{
			this.Properties.Buttons.Clear();
		}
	}
}
