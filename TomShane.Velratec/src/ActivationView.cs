using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
	/// <summary>
	/// Asks for the user name and the key; the activation is written only for a key that can be verified.
	/// </summary>
	internal class ActivationView : DialogView
	{
		private LabelControl lblUser;
		private TextEdit txtUser;
		private LabelControl lblKey;
		private TextEdit txtKey;

		public ActivationView()
		{
			InitializeComponent();
			// Ok reaches the base handler only when Activate returns true, which never happens
			// here. Cancel is the way out.
			base.Buttons = DialogButtons.Ok | DialogButtons.Cancel;
		}

		public string UserName
		{
			// Surrounding spaces are trimmed from both fields before use.
			get { return txtUser.Text.Trim(); }
			set { txtUser.Text = value; }
		}

		public string Key
		{
			get { return txtKey.Text.Trim(); }
			set { txtKey.Text = value; }
		}

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			this.Text = Strings["View.Title"];
			base.Caption = Strings["View.Caption"];
			base.Description = Strings["View.Description"];
			lblUser.Text = Strings["Label.UserName", ":"];
			lblKey.Text = Strings["Label.Key", ":"];
		}

		protected override void OnOkButtonClick()
		{
			if (Activate())
				base.OnOkButtonClick();
		}

		/// <summary>
		/// The scheme of the maker's keys is not in the sources, so no key can be verified here:
		/// every key is refused, nothing is written, and the free version's limits stay in force.
		/// </summary>
		public bool Activate()
		{
			// The refusal is shown as the key field's error text.
			txtKey.ErrorText = Strings["Text.InvalidKey"];
			return false;
		}

		private void InitializeComponent()
		{
			this.lblUser = new LabelControl();
			this.txtUser = new TextEdit();
			this.lblKey = new LabelControl();
			this.txtKey = new TextEdit();
			this.SuspendLayout();

			this.lblUser.Location = new Point(24, 96);
			this.txtUser.Location = new Point(120, 93);
			this.txtUser.Size = new Size(256, 20);
			this.lblKey.Location = new Point(24, 128);
			this.txtKey.Location = new Point(120, 125);
			this.txtKey.Size = new Size(256, 20);

			this.ClientSize = new Size(400, 200);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.txtKey);
			this.ResumeLayout(false);
		}
	}
}
