/*
 * A dialog that asks for a new project's name and description. OK closes it only when
 * Context.CanCreateProject accepts the trimmed name; otherwise an error message is shown and the
 * dialog stays open.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
	internal partial class NewProjectView : DialogView
	{
		public NewProjectView()
		{
			InitializeComponent();
			Buttons = DialogButtons.Ok | DialogButtons.Cancel;
		}

		public string ProjectName
		{
			// The name is trimmed, so a name of only spaces comes back empty and is reported as
			// missing rather than as a duplicate.
			get { return txtName.Text.Trim(); }
			set { txtName.Text = value; }
		}

		public string ProjectDescription
		{
			get { return txtDescription.Text; }
			set { txtDescription.Text = value; }
		}

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			Text = Strings["View.Title"];
			Caption = Strings["View.Caption"];
			Description = Strings["View.Description"];
			lblName.Text = Strings["Label.Name", ":"];
			lblDescription.Text = Strings["Label.Description", ":"];
		}

		// a new project needs a name that no other project has
		internal bool CheckValues()
		{
			if (Context.CanCreateProject(ProjectName))
				return true;
			// An empty name gets the name-required message; any other refused name is reported as
			// one that already exists.
			XtraMessageBox.Show(this, ProjectName.Length == 0 ? Strings["Message.NameRequired"] : Global.Messages["ProjectNameAlreadyExists"],
				Global.Strings["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		protected override void OnOkButtonClick()
		{
			// Skipping the base call when the check fails keeps the dialog open with its values.
			if (CheckValues())
				base.OnOkButtonClick();
		}
	}
}
