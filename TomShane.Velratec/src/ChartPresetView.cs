/*
 * Edits chart presets and their items in a UnitOfWork private to this dialog, kept apart from
 * other sessions until ApplyChanges commits it. The presets grid is bound to every ChartPreset
 * that session loads. Focusing a preset makes ShowItems rebind the items grid to that preset's
 * Items and set which buttons are enabled. A preset assigned from outside is matched by Id to this
 * session's copy and kept in shown. OnSetupEditors then binds the grid and focuses it again, so
 * Preset can be set before the editors are set up.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	/// <summary>
	/// The chart presets and the data series of each. OK saves them; Preset is the preset focused when the dialog closes.
	/// </summary>
	partial class ChartPresetView : DialogView
	{
		/// <summary>
		/// Every object the dialog creates, edits or deletes lives here. Nothing is written until
		/// ApplyChanges calls CommitChanges.
		/// </summary>
		private UnitOfWork session = new UnitOfWork();
		private XPCollection<ChartPreset> presets;
		/// <summary>
		/// The preset last requested through the Preset setter, so OnSetupEditors can focus it once
		/// the grid has a data source.
		/// </summary>
		private ChartPreset shown;

		public ChartPresetView()
		{
			InitializeComponent();
			this.presets = new XPCollection<ChartPreset>(session);
		}

		/// <summary>
		/// The focused preset (one of this dialog's session, or null); one set before the dialog shows is focused as it shows.
		/// </summary>
		public ChartPreset Preset
		{
			get { return grvPresets.GetFocusedRow() as ChartPreset; }
			set
			{
				// A preset from another session is not an element of presets, so the lookup
				// matches by Id; with no match the result is null.
				ChartPreset preset = value == null ? null : presets.FirstOrDefault(x => x.Id == value.Id);
				shown = preset;
				// -1 clears the focus; otherwise the collection index is turned into a grid row
				// handle, which can differ from the index when rows are sorted.
				grvPresets.FocusedRowHandle = preset == null ? -1 : grvPresets.GetRowHandle(presets.IndexOf(preset));
				ShowItems();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The collection is disposed before the session it loads from.
			if (disposing)
			{
				if (presets != null)
				{
					presets.Dispose();
					presets = null;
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
			btnAddPreset.Text = btnAddItem.Text = Strings["Button.Add"];
			btnRemovePreset.Text = btnRemoveItem.Text = Strings["Button.Remove"];
			colName.Caption = Strings["Column.Name"];
			colArgument.Caption = Strings["Column.Argument"];
			colBarInterval.Caption = Strings["Column.BarInterval"];
			colActivityColor.Caption = Strings["Column.ActivityColor"];
			colVisible.Caption = Global.Fields["ChartPresetItem.Visible"];
			colData.Caption = Global.Fields["ChartPresetItem.Data"];
			colFunction.Caption = Global.Fields["ChartPresetItem.Function"];
			colType.Caption = Global.Fields["ChartPresetItem.Type"];
			colPosition.Caption = Global.Fields["ChartPresetItem.Position"];
			colColor.Caption = Global.Fields["ChartPresetItem.Color"];
		}

		protected override void OnSetupEditors()
		{
			base.OnSetupEditors();
			Helpers.SetupLookupEdit(ref repArgument, typeof(ChartArgument), 0);
			Helpers.SetupLookupEdit(ref repData, typeof(ChartData), 0);
			Helpers.SetupLookupEdit(ref repFunction, typeof(ChartFunction), 0);
			Helpers.SetupLookupEdit(ref repType, typeof(ChartType), 0);
			Helpers.SetupLookupEdit(ref repPosition, typeof(ChartPosition), 0);
			// The grid is bound only here, so the preset asked for earlier is refocused right
			// after binding.
			grdPresets.DataSource = presets;
			Preset = shown;
		}

		protected override void OnOkButtonClick()
		{
			ApplyChanges();
			base.OnOkButtonClick();
		}

		public void ApplyChanges()
		{
			// Both grids close any open cell editor first so a value still being typed is posted
			// to its object and included in the commit.
			grvPresets.CloseEditor();
			grvItems.CloseEditor();
			session.CommitChanges();
		}

		public ChartPreset AddPreset()
		{
			// Created in this dialog's session so it is committed with everything else, then
			// focused so new items go to it.
			ChartPreset preset = new ChartPreset(session);
			presets.Add(preset);
			Preset = preset;
			return preset;
		}

		public ChartPresetItem AddItem()
		{
			ChartPresetItem item = new ChartPresetItem(session);
			// Needs a focused preset; the add item button is enabled only when one exists.
			Preset.Items.Add(item);
			ShowItems();
			return item;
		}

		private void ShowItems()
		{
			ChartPreset preset = Preset;
			grdItems.DataSource = preset == null ? null : preset.Items;
			btnRemovePreset.Enabled = btnAddItem.Enabled = preset != null;
			btnRemoveItem.Enabled = preset != null && preset.Items.Count > 0;
		}

		private void grvPresets_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			ShowItems();
		}

		private void btnAddPreset_Click(object sender, EventArgs e)
		{
			AddPreset();
		}

		private void btnRemovePreset_Click(object sender, EventArgs e)
		{
			ChartPreset preset = Preset;
			if (preset != null)
			{
				// Removing from the bound collection drops the grid row; Delete marks the object
				// so the next commit removes it from storage.
				presets.Remove(preset);
				preset.Delete();
			}
			ShowItems();
		}

		private void btnAddItem_Click(object sender, EventArgs e)
		{
			AddItem();
		}

		private void btnRemoveItem_Click(object sender, EventArgs e)
		{
			ChartPresetItem item = grvItems.GetFocusedRow() as ChartPresetItem;
			if (item != null)
				item.Delete();
			// Updates button states, so remove item is disabled once the last item is gone.
			ShowItems();
		}
	}
}
