/*
 * A dialog that lists the session's projects in a grid, sorted by name; the focused row gives
 * ProjectId. In move mode the current project is filtered out and no delete button is shown.
 * Otherwise the custom button deletes the focused project after a confirmation and reloads the
 * list. SyncButtons runs on setup, on every focus change and after a delete. It enables OK only
 * while a row is focused, and delete only when that row is not the current project.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	internal partial class OpenProjectView : DialogView
	{
		private XPCollection<Project> projects;
		private bool move;

		// move: pick the project that the selected activities move to (the current one is not offered);
		// else a project is opened, or deleted (the current one is not offered for that)
		public OpenProjectView(bool move)
		{
			InitializeComponent();
			this.move = move;
			Buttons = DialogButtons.Ok | DialogButtons.Cancel | (move ? DialogButtons.None : DialogButtons.CustomButton);

			// The filter is built only in move mode with an open project; null criteria load every
			// project.
			CriteriaOperator criteria = move && Context.CurrentProject != null ? new BinaryOperator("Id", Context.CurrentProject.Id, BinaryOperatorType.NotEqual) : null;
			projects = new XPCollection<Project>(PersistentCriteriaEvaluationBehavior.InTransaction, Context.Session, criteria, new SortProperty("Name", DevExpress.Xpo.DB.SortingDirection.Ascending));
			grdProjects.DataSource = projects;
			// Preselects the alphabetically first project; an empty list leaves no row focused, so
			// ProjectId stays 0.
			if (projects.Count > 0)
				ProjectId = projects[0].Id;
		}

		public int ProjectId
		{
			get
			{
				Project project = grvProjects.GetFocusedRow() as Project;
				// Zero means no focused project; SyncButtons and the double-click handler test for
				// it.
				return project != null ? project.Id : 0;
			}
			set
			{
				Project project = projects.FirstOrDefault(x => x.Id == value);
				// The list index is turned into a grid row handle. An Id that is not in the list
				// clears the focus through InvalidRowHandle, which makes ProjectId read 0.
				grvProjects.FocusedRowHandle = project != null ? grvProjects.GetRowHandle(projects.IndexOf(project)) : DevExpress.XtraGrid.GridControl.InvalidRowHandle;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The project collection is disposed and nulled before the designer components and the
			// base class, so a repeated call skips it.
			if (disposing && projects != null)
			{
				projects.Dispose();
				projects = null;
			}
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			Text = move ? Strings["View.TitleMove"] : Strings["View.Title"];
			Caption = move ? Strings["View.CaptionMove"] : Strings["View.Caption"];
			Description = move ? Strings["View.DescriptionMove"] : Strings["View.Description"];
			CustomButton.Text = Strings["Button.Delete"];
			colName.Caption = Global.Fields["Project.Name"];
			colDescription.Caption = Global.Fields["Project.Description"];
			colCount.Caption = Global.Fields["Project.Count"];
			colModified.Caption = Global.Fields["Project.Modified"];
		}

		protected override void OnSetupEditors()
		{
			base.OnSetupEditors();
			SyncButtons();
		}

		private void SyncButtons()
		{
			OkButton.Enabled = ProjectId != 0;
			// Even when it is listed, the current project keeps the delete button disabled.
			CustomButton.Enabled = ProjectId != 0 && (Context.CurrentProject == null || ProjectId != Context.CurrentProject.Id);
		}

		// the focused project goes with its activities once the user agrees; the list shows what is left
		protected override void OnCustomButtonClick()
		{
			Project project = grvProjects.GetFocusedRow() as Project;
			if (XtraMessageBox.Show(this, string.Format(Strings["Message.ConfirmDelete"], project.Name), Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Context.DeleteProject(project);
				// Reload re-reads the projects so the deleted one leaves the grid; the buttons are
				// then synced to whichever row is focused afterwards.
				projects.Reload();
				SyncButtons();
			}
		}

		private void grvProjects_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			SyncButtons();
		}

		private void grvProjects_DoubleClick(object sender, EventArgs e)
		{
			// A double-click acts like OK only when a project row is focused.
			if (ProjectId != 0)
				OnOkButtonClick();
		}
	}
}
