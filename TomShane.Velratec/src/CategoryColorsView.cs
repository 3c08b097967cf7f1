/*
 * Edits category colours in a grid bound to an XPCollection of its own UnitOfWork. Add and Remove
 * change only that unit of work, and OK commits it through ApplyChanges. Closing without OK
 * disposes the unit of work with its changes uncommitted.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	/// <summary>
	/// The colours given to activity categories (a category with no colour keeps the default one). OK saves them.
	/// </summary>
	partial class CategoryColorsView : DialogView
	{
		private UnitOfWork session = new UnitOfWork();
		private XPCollection<CategoryColor> colors;

		public CategoryColorsView()
		{
			InitializeComponent();
			this.colors = new XPCollection<CategoryColor>(session);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The fields are nulled so that a second Dispose skips them.
				if (colors != null)
				{
					colors.Dispose();
					colors = null;
				}
				if (session != null)
				{
					session.Dispose();
					session = null;
				}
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
			btnAdd.Text = Strings["Button.Add"];
			btnRemove.Text = Strings["Button.Remove"];
			colCategory.Caption = Global.Fields["Activity.Category"];
			colColor.Caption = Strings["Column.Color"];
		}

		protected override void OnSetupEditors()
		{
			base.OnSetupEditors();
			Helpers.SetupLookupEdit(ref repCategory, typeof(ActivityCategory), 0);
			grdData.DataSource = colors;
			SyncControls();
		}

		protected override void OnOkButtonClick()
		{
			ApplyChanges();
			base.OnOkButtonClick();
		}

		public void ApplyChanges()
		{
			// Closing the editor first writes a cell still being edited into its object, so the
			// commit includes it.
			grvData.CloseEditor();
			session.CommitChanges();
		}

		/// <summary>
		/// Gives a colour to the first category that has none.
		/// </summary>
		public CategoryColor AddColor()
		{
			// Enum.GetValues lists the categories by value, so this picks the lowest category
			// other than None that has no row.
			ActivityCategory category = Enum.GetValues(typeof(ActivityCategory)).Cast<ActivityCategory>()
				.FirstOrDefault(x => x != ActivityCategory.None && !colors.Any(c => c.Category == x));
			CategoryColor color = new CategoryColor(session);
			color.Category = category;
			// The colour is stored as an ARGB integer, the same way repColor keeps colours.
			color.Color = System.Drawing.Color.WhiteSmoke.ToArgb();
			colors.Add(color);
			SyncControls();
			return color;
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// The index in the collection is turned into a row handle, which can differ from it
			// when the grid is sorted.
			grvData.FocusedRowHandle = grvData.GetRowHandle(colors.IndexOf(AddColor()));
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			CategoryColor color = grvData.GetFocusedRow() as CategoryColor;
			if (color != null)
			{
				colors.Remove(color);
				// Delete is only recorded in the session; the database changes when the session is
				// committed.
				session.Delete(color);
			}
			SyncControls();
		}

		private void SyncControls()
		{
			// Remove is enabled only while there is a row to remove.
			btnRemove.Enabled = colors.Count > 0;
		}
	}
}
