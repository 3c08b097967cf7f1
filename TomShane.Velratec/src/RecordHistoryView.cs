using System;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Controls;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	/// <summary>
	/// The history of a record template: the activities that set its record, each confirmed or discarded.
	/// Generate builds the history anew from all activities; OK commits the changes.
	/// </summary>
	partial class RecordHistoryView : DialogView
	{
		private NestedUnitOfWork session;
		private RecordTemplate item;

		public RecordHistoryView(RecordTemplate item)
		{
			InitializeComponent();
			// Edits go into a nested unit of work, so they reach the caller's session only when
			// ApplyChanges commits.
			this.session = item.Session.BeginNestedUnitOfWork();
			// The nested copy is edited, not the caller's object, so the grid and generator work
			// inside this session.
			this.item = this.session.GetNestedObject<RecordTemplate>(item);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.session != null)
			{
				this.session.Dispose();
				this.session = null;
			}
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			Text = Strings["View.Title"];
			Caption = Strings["View.Caption"];
			Description = Strings["View.Description"];
			btnGenerate.Text = Strings["Button.Generate"];
			colDate.Caption = Global.Fields["Activity.Date"];
			colActivity.Caption = Strings["Column.Activity"];
			colState.Caption = Strings["Column.State"];
		}

		protected override void OnSetupEditors()
		{
			base.OnSetupEditors();
			repState.Items.Add(new ImageComboBoxItem(Strings["State.Confirmed"], RecordState.Confirmed, -1));
			repState.Items.Add(new ImageComboBoxItem(Strings["State.Discarded"], RecordState.Discarded, -1));
			grdData.DataSource = item.RecordItems;
		}

		protected override void OnOkButtonClick()
		{
			// Changes are committed before the base OK handling runs.
			ApplyChanges();
			base.OnOkButtonClick();
		}

		public void ApplyChanges()
		{
			session.CommitChanges();
		}

		/// <summary>
		/// Replaces the template's history with the records found in all activities.
		/// </summary>
		public void GenerateHistory()
		{
			new RecordTracker(item).GenerateHistory();
			// The grid is bound to item.RecordItems; refresh so it shows what the tracker changed.
			grvData.RefreshData();
		}

		private void btnGenerate_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			try
			{
				GenerateHistory();
			}
			finally
			{
				// Restored in finally so a failed generation does not leave the wait cursor.
				Cursor = Cursors.Default;
			}
		}
	}
}
