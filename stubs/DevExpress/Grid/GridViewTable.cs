// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
	// The part of GridView that shows it in its GridControl's table, edits cells and keeps the layout.
	public partial class GridView
	{
		BaseEdit editor;
		int editorHandle = NoRow;
		GridColumn editorColumn;

		internal void Attach(GridControl control)
		{
			Detach();
			GridControl = control;
			table = control.Table;
			control.Footer.View = this;
			table.CellValueNeeded += Table_CellValueNeeded;
			table.CellFormatting += Table_CellFormatting;
			table.CellPainting += Table_CellPainting;
			table.RowPostPaint += Table_RowPostPaint;
			table.CurrentCellChanged += Table_CurrentCellChanged;
			table.SelectionChanged += Table_SelectionChanged;
			table.CellMouseClick += Table_CellMouseClick;
			table.CellMouseDown += Table_CellMouseDown;
			table.ColumnHeaderMouseClick += Table_ColumnHeaderMouseClick;
			table.ColumnWidthChanged += Table_ColumnWidthChanged;
			table.ColumnDisplayIndexChanged += Table_ColumnLayoutChanged;
			table.Scroll += Table_Scroll;
			table.MouseUp += Table_MouseUp;
			table.DoubleClick += Table_DoubleClick;
			table.KeyDown += Table_KeyDown;
			table.Rebound += Table_Rebound;
			table.RoomChanged += Table_RoomChanged;
			SetDataSource(control.DataSource);
		}

		internal void Detach()
		{
			if (table == null)
				return;
			CloseEditor();
			HideEditor();
			table.CellValueNeeded -= Table_CellValueNeeded;
			table.CellFormatting -= Table_CellFormatting;
			table.CellPainting -= Table_CellPainting;
			table.RowPostPaint -= Table_RowPostPaint;
			table.CurrentCellChanged -= Table_CurrentCellChanged;
			table.SelectionChanged -= Table_SelectionChanged;
			table.CellMouseClick -= Table_CellMouseClick;
			table.CellMouseDown -= Table_CellMouseDown;
			table.ColumnHeaderMouseClick -= Table_ColumnHeaderMouseClick;
			table.ColumnWidthChanged -= Table_ColumnWidthChanged;
			table.ColumnDisplayIndexChanged -= Table_ColumnLayoutChanged;
			table.Scroll -= Table_Scroll;
			table.MouseUp -= Table_MouseUp;
			table.DoubleClick -= Table_DoubleClick;
			table.KeyDown -= Table_KeyDown;
			table.Rebound -= Table_Rebound;
			table.RoomChanged -= Table_RoomChanged;
			table = null;
		}

		// Changes the table from the view; the table's own events are not fed back meanwhile.
		void Sync(Action action)
		{
			bool was = syncing;
			syncing = true;
			try
			{
				action();
			}
			catch (InvalidOperationException)
			{
			}
			finally
			{
				syncing = was;
			}
		}

		/// <summary>Rebuilds the table's columns and rows from the view.</summary>
		void UpdateTable()
		{
			if (table == null || updateCount > 0)
				return;
			Sync(() =>
			{
				CloseEditor();
				HideEditor();
				var wanted = Columns.Where(c => c.Visible && (OptionsView.ShowGroupedColumns || c.GroupIndex < 0)).OrderBy(c => c.VisibleIndex).ToList();
				if (!wanted.SequenceEqual(table.Columns.Cast<DataGridViewColumn>().Select(c => (GridColumn)c.Tag)))
				{
					table.Columns.Clear();
					foreach (GridColumn column in wanted)
						table.Columns.Add(new DataGridViewTextBoxColumn { Tag = column, SortMode = DataGridViewColumnSortMode.Programmatic });
				}
				foreach (DataGridViewColumn c in table.Columns)
				{
					var column = (GridColumn)c.Tag;
					c.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : "";
					c.Width = Math.Max(5, column.Width);
					c.Frozen = column.Fixed == FixedStyle.Left;
					c.Resizable = column.OptionsColumn.AllowSize && OptionsCustomization.AllowColumnResizing ? DataGridViewTriState.True : DataGridViewTriState.False;
					c.DefaultCellStyle.Alignment = column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
					var sort = SortInfo.FirstOrDefault(i => i.Column == column);
					c.HeaderCell.SortGlyphDirection = sort == null || column.GroupIndex >= 0 ? SortOrder.None : sort.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.Ascending;
				}
				table.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
				table.RowHeadersVisible = OptionsView.ShowIndicator;
				table.MultiSelect = OptionsSelection.MultiSelect;
				table.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
				table.CellBorderStyle = OptionsView.ShowVerticalLines == DefaultBoolean.False
					? (OptionsView.ShowHorizontalLines == DefaultBoolean.False ? DataGridViewCellBorderStyle.None : DataGridViewCellBorderStyle.SingleHorizontal)
					: (OptionsView.ShowHorizontalLines == DefaultBoolean.False ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.Single);
				if (RowHeight > 0)
					table.RowTemplate.Height = RowHeight;
				table.RowCount = 0;
				table.RowCount = shown.Count;
				if (Appearance.SelectedRow.Options.UseBackColor)
					table.DefaultCellStyle.SelectionBackColor = Appearance.SelectedRow.BackColor;
				if (Appearance.SelectedRow.Options.UseForeColor)
					table.DefaultCellStyle.SelectionForeColor = Appearance.SelectedRow.ForeColor;
				int row = shown.IndexOf(focusedHandle);
				if (row >= 0 && table.Columns.Count > 0)
					table.CurrentCell = table[FirstVisibleColumn(), row];
				else
					table.CurrentCell = null;
				GridControl.Footer.Visible = OptionsView.ShowFooter;
				GridControl.Caption.Visible = OptionsView.ShowViewCaption;
				GridControl.Caption.Text = ViewCaption;
			});
			FitColumns();
			SyncSelectionToTable();
			table.Invalidate();
			GridControl.Footer.Invalidate();
		}

		void SyncSelectionToTable()
		{
			if (table == null || selectionCount > 0 || table.RowCount != shown.Count)
				return;
			Sync(() =>
			{
				table.ClearSelection();
				for (int i = 0; i < shown.Count; i++)
					if (shown[i] >= 0 ? IsRowSelected(shown[i]) : shown[i] == focusedHandle)
						table.Rows[i].Selected = true;
			});
		}

		int HandleAt(int row) { return row >= 0 && row < shown.Count ? shown[row] : NoRow; }

		void Table_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			int handle = HandleAt(e.RowIndex);
			if (handle < 0)
				return;
			var column = (GridColumn)table.Columns[e.ColumnIndex].Tag;
			e.Value = GetDisplayText(GetRow(handle), handle, column, GetRowCellValue(handle, column));
		}

		void Table_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			int handle = HandleAt(e.RowIndex);
			if (handle < 0 || CustomDrawCell == null)
				return;
			var column = (GridColumn)table.Columns[e.ColumnIndex].Tag;
			var appearance = new AppearanceObject();
			// Unlike DevExpress, which raises CustomDrawCell as each cell is painted, this stub
			// raises it while the cell is formatted and keeps only the display text and the fore
			// colour, back colour and font left in the appearance; nothing else the handler sets
			// or draws reaches the cell.
			var args = new RowCellCustomDrawEventArgs(handle, column, GetRowCellValue(handle, column), Convert.ToString(e.Value), appearance);
			CustomDrawCell(this, args);
			e.Value = args.DisplayText;
			if (!appearance.ForeColor.IsEmpty)
				e.CellStyle.ForeColor = appearance.ForeColor;
			if (!appearance.BackColor.IsEmpty)
				e.CellStyle.BackColor = appearance.BackColor;
			if (appearance.Font != null)
				e.CellStyle.Font = appearance.Font;
			e.FormattingApplied = true;
		}

		void Table_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			int handle = HandleAt(e.RowIndex);
			var column = (GridColumn)table.Columns[e.ColumnIndex].Tag;
			object value = handle >= 0 ? GetRowCellValue(handle, column) : null;
			RepositoryItem item = handle >= 0 ? CellItem(handle, column) : null;
			if (handle >= 0 && !IsCheck(item, value) && !(item is RepositoryItemColorEdit) && !(item is RepositoryItemProgressBar))
				return;
			bool isSelected = (e.State & DataGridViewElementStates.Selected) != 0;
			e.Handled = true;
			if (handle < 0)
			{
				// a focused group row in the selection colour, under its text in the selection's text colour (Mono's PaintBackground leaves the selection out)
				e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground | DataGridViewPaintParts.Border);
				return;
			}
			using (var back = new SolidBrush(isSelected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor))
				e.Graphics.FillRectangle(back, e.CellBounds);
			// a check box for a check column, a swatch of the colour for a colour column, a bar for a progress column
			Rectangle cell = e.CellBounds;
			if (IsCheck(item, value))
			{
				var box = new Rectangle(cell.Left + (cell.Width - 13) / 2, cell.Top + (cell.Height - 13) / 2, 13, 13);
				ControlPaint.DrawCheckBox(e.Graphics, box, ButtonState.Flat | (IsChecked(item, value) ? ButtonState.Checked : ButtonState.Normal));
			}
			else if (item is RepositoryItemProgressBar bar)
			{
				// filled to the value's part of the bar's range; its title is that part in percent
				double part = bar.Maximum > bar.Minimum && value != null ? Math.Max(0, Math.Min(1, (Convert.ToDouble(value) - bar.Minimum) / (bar.Maximum - bar.Minimum))) : 0;
				var frame = Rectangle.Inflate(cell, -3, -3);
				e.Graphics.FillRectangle(SystemBrushes.Highlight, frame.Left, frame.Top, (int)(frame.Width * part), frame.Height);
				e.Graphics.DrawRectangle(SystemPens.ControlDark, frame);
				if (bar.ShowTitle)
					TextRenderer.DrawText(e.Graphics, (int)(part * 100) + "%", e.CellStyle.Font, frame, isSelected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
			else if (value is int || value is Color)
			{
				var swatch = Rectangle.Inflate(cell, -4, -3);
				using (var brush = new SolidBrush(value is int ? Color.FromArgb((int)value) : (Color)value))
					e.Graphics.FillRectangle(brush, swatch);
				e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
			}
		}

		// the repository item that shows a cell, as CustomRowCellEdit picks it
		RepositoryItem CellItem(int handle, GridColumn column)
		{
			if (CustomRowCellEdit == null)
				return column.ColumnEdit;
			var e = new CustomRowCellEditEventArgs(handle, column, column.ColumnEdit);
			CustomRowCellEdit(this, e);
			return e.RepositoryItem;
		}

		static bool IsCheck(RepositoryItem item, object value) { return item is RepositoryItemCheckEdit || item == null && value is bool; }

		static bool IsChecked(RepositoryItem item, object value)
		{
			var check = item as RepositoryItemCheckEdit;
			return check != null ? Equals(value, check.ValueChecked) : Equals(value, true);
		}

		void Table_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			int handle = HandleAt(e.RowIndex);
			if (handle >= 0 || handle == NoRow)
				return;
			if (handle == NewRow)
			{
				using (var italic = new Font(table.Font, FontStyle.Italic))
					TextRenderer.DrawText(e.Graphics, NewItemRowText ?? "", italic, e.RowBounds, SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
				return;
			}
			GroupRow group = groups[-handle - 1];
			string text = (group.Expanded ? "\u25BE " : "\u25B8 ") + GetGroupRowText(group);
			var bounds = new Rectangle(e.RowBounds.Left + 4 + group.Level * 16, e.RowBounds.Top, e.RowBounds.Width - 4 - group.Level * 16, e.RowBounds.Height);
			bool isSelected = (e.State & DataGridViewElementStates.Selected) != 0;
			using (var font = new Font(table.Font, FontStyle.Bold))
				TextRenderer.DrawText(e.Graphics, text, font, bounds, isSelected ? table.DefaultCellStyle.SelectionForeColor : table.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
		}

		void Table_CurrentCellChanged(object sender, EventArgs e)
		{
			if (syncing || table.Rebinding || table.CurrentCell == null)
				return;
			int handle = HandleAt(table.CurrentCell.RowIndex);
			if (handle != focusedHandle)
				Sync(() => SetFocusedRowHandle(handle, false));
		}

		void Table_SelectionChanged(object sender, EventArgs e)
		{
			// a table clears its selection as it is disposed: that is no change of the view's selection
			if (syncing || table.Rebinding || !OptionsSelection.MultiSelect || GridControl == null || GridControl.Disposing)
				return;
			selected.Clear();
			foreach (DataGridViewRow row in table.SelectedRows)
			{
				int handle = HandleAt(row.Index);
				if (handle >= 0)
					selected.Add(GetRow(handle));
			}
			OnSelectionChanged();
		}

		void Table_Rebound(object sender, EventArgs e)
		{
			int row = shown.IndexOf(focusedHandle);
			if (TableHasRow(row))
				Sync(() => table.CurrentCell = table[FirstVisibleColumn(), row]);
			SyncSelectionToTable();
		}

		void Table_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A right click on a row out of the selection focuses and selects just that row, as a left click does.
			if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !table.Rows[e.RowIndex].Selected)
				FocusedRowHandle = HandleAt(e.RowIndex);
		}

		void Table_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			int handle = HandleAt(e.RowIndex);
			RowClick?.Invoke(this, new RowClickEventArgs(MouseAt(e.Button, e.Clicks), handle));
			if (handle < 0 && handle != NewRow && e.Button == MouseButtons.Left)
				SetRowExpanded(handle, !GetRowExpanded(handle), false);
			else if ((handle >= 0 || handle == NewRow) && e.Button == MouseButtons.Left && e.ColumnIndex >= 0)
				ShowEditorAt(handle, (GridColumn)table.Columns[e.ColumnIndex].Tag);
		}

		void Table_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || !OptionsCustomization.AllowSort)
				return;
			var column = (GridColumn)table.Columns[e.ColumnIndex].Tag;
			ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
			// DevExpress clears a column's sorting on a Ctrl+click of its header; here Ctrl is not
			// looked at, so such a click acts as a plain click: it drops the other non-group sorts
			// and flips this column between ascending and descending.
			if ((Control.ModifierKeys & Keys.Shift) == 0)
				for (int i = SortInfo.Count - 1; i >= SortInfo.GroupCount; i--)
					if (SortInfo[i].Column != column)
						SortInfo.RemoveAt(i);
			column.SortOrder = order;
		}

		void Table_RoomChanged(object sender, EventArgs e) { FitColumns(); }

		// With ColumnAutoWidth the columns share the table's width by their widths; one of fixed width keeps its own.
		void FitColumns()
		{
			if (table == null || !OptionsView.ColumnAutoWidth || updateCount > 0)
				return;
			var columns = table.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
			var flexible = columns.Where(c => !((GridColumn)c.Tag).OptionsColumn.FixedWidth).ToList();
			int free = table.RoomWidth - columns.Except(flexible).Sum(c => c.Width);
			double weights = flexible.Sum(c => (double)Math.Max(1, ((GridColumn)c.Tag).Width));
			Sync(() =>
			{
				foreach (DataGridViewColumn c in flexible)
				{
					int width = c == flexible.Last() ? free : (int)(free * Math.Max(1, ((GridColumn)c.Tag).Width) / weights);
					c.Width = Math.Max(c.MinimumWidth, width);
					free -= width;
					weights -= Math.Max(1, ((GridColumn)c.Tag).Width);
				}
			});
			GridControl.Footer.Invalidate();
		}

		void Table_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (syncing)
				return;
			var column = (GridColumn)e.Column.Tag;
			if (!OptionsView.ColumnAutoWidth)
				column.Width = e.Column.Width;
			else
			{
				// a column resized by its header's border takes its width from the flexible columns to its right, as far as they give way
				var columns = table.Columns.Cast<DataGridViewColumn>().ToList();
				var after = columns.Where(c => c.DisplayIndex > e.Column.DisplayIndex && c.Visible && !((GridColumn)c.Tag).OptionsColumn.FixedWidth).ToList();
				int had = after.Sum(c => c.Width), rest = table.RoomWidth - columns.Except(after).Where(c => c.Visible).Sum(c => c.Width);
				foreach (DataGridViewColumn c in columns)
					((GridColumn)c.Tag).SetWidth(after.Contains(c) && had > 0 ? Math.Max(10, c.Width * rest / had) : c.Width);
				FitColumns();
			}
			Table_ColumnLayoutChanged(sender, e);
		}

		void Table_ColumnLayoutChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (syncing)
				return;
			syncing = true;
			try
			{
				foreach (DataGridViewColumn c in table.Columns)
					((GridColumn)c.Tag).SetVisibleIndex(c.DisplayIndex);
			}
			finally
			{
				syncing = false;
			}
			GridControl.Footer.Invalidate();
		}

		void Table_Scroll(object sender, ScrollEventArgs e)
		{
			CloseEditor();
			GridControl.Footer.Invalidate();
		}

		void Table_MouseUp(object sender, MouseEventArgs e)
		{
			// DevExpress shows its own column or row menu on a right click, and shows the menu the
			// handler leaves in the arguments; this stub only raises PopupMenuShowing, and only
			// when a handler is attached, so no built-in menu appears and GridOptionsMenu is not
			// read here.
			if (e.Button != MouseButtons.Right || PopupMenuShowing == null)
				return;
			var point = new Point(e.X + table.Left, e.Y + table.Top);
			GridHitInfo hit = CalcHitInfo(point);
			var args = new PopupMenuShowingEventArgs(hit.InRow ? GridMenuType.Row : hit.InColumnPanel ? GridMenuType.Column : GridMenuType.User, point);
			PopupMenuShowing(this, args);
		}

		void Table_DoubleClick(object sender, EventArgs e) { DoubleClick?.Invoke(this, MouseAt(MouseButtons.Left, 2)); }

		// Mouse arguments in the grid control's coordinates, as the view's events give them.
		MouseEventArgs MouseAt(MouseButtons button, int clicks)
		{
			Point p = GridControl.PointToClient(Control.MousePosition);
			return new MouseEventArgs(button, clicks, p.X, p.Y, 0);
		}

		void Table_KeyDown(object sender, KeyEventArgs e)
		{
			KeyDown?.Invoke(this, e);
			if (e.Handled)
				return;
			if (focusedHandle < 0 && focusedHandle != NoRow && (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Enter))
			{
				SetRowExpanded(focusedHandle, e.KeyCode == Keys.Enter ? !GetRowExpanded(focusedHandle) : e.KeyCode == Keys.Right, false);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.F2 && FocusedColumn != null)
			{
				ShowEditorAt(focusedHandle, FocusedColumn);
				e.Handled = true;
			}
		}

		/// <summary>Tells what lies under a point of the grid control.</summary>
		public GridHitInfo CalcHitInfo(Point point)
		{
			var info = new GridHitInfo { HitPoint = point, RowHandle = NoRow };
			if (table == null)
				return info;
			DataGridView.HitTestInfo hit = table.HitTest(point.X - table.Left, point.Y - table.Top);
			if (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader)
			{
				info.RowHandle = HandleAt(hit.RowIndex);
				info.InRow = info.RowHandle != NoRow;
			}
			if (hit.ColumnIndex >= 0)
				info.Column = table.Columns[hit.ColumnIndex].Tag as GridColumn;
			info.InColumnPanel = hit.Type == DataGridViewHitTestType.ColumnHeader;
			return info;
		}

		public void BestFitColumns()
		{
			if (table == null || OptionsView.ColumnAutoWidth)
				return;
			Sync(() =>
			{
				table.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
				foreach (DataGridViewColumn c in table.Columns)
					((GridColumn)c.Tag).Width = c.Width;
			});
		}

		#region Editing

		bool CanEdit(int handle, GridColumn column)
		{
			return (handle >= 0 || handle == NewRow) && column != null && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly;
		}

		public void ShowEditor()
		{
			// an open editor is made anew: it shows the settings (a look-up's list) as the program has just changed them
			HideEditor();
			ShowEditorAt(focusedHandle, FocusedColumn);
		}

		void ShowEditorAt(int handle, GridColumn column)
		{
			if (table == null || editor != null || !CanEdit(handle, column))
				return;
			var cancel = new CancelEventArgs();
			ShowingEditor?.Invoke(this, cancel);
			if (cancel.Cancel)
				return;
			RepositoryItem item = column.ColumnEdit;
			var handlers = (CustomRowCellEditEventHandler)Delegate.Combine(CustomRowCellEdit, CustomRowCellEditForEditing);
			if (handlers != null)
			{
				var ce = new CustomRowCellEditEventArgs(handle, column, item);
				handlers(this, ce);
				item = ce.RepositoryItem;
			}
			if (item != null && item.ReadOnly)
				return;
			object value = GetRowCellValue(handle, column);
			if (handle >= 0 && IsCheck(item, value))
			{
				// a click on a check box toggles it
				var check = item as RepositoryItemCheckEdit;
				object next = IsChecked(item, value) ? (check != null ? check.ValueUnchecked : false) : (check != null ? check.ValueChecked : true);
				CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(handle, column, next));
				SetRowCellValue(handle, column, next);
				UpdateCurrentRow(handle);
				return;
			}
			int row = shown.IndexOf(handle);
			int col = table.Columns.Cast<DataGridViewColumn>().ToList().FindIndex(c => c.Tag == column);
			if (row < 0 || col < 0)
				return;
			editorHandle = handle;
			editorColumn = column;
			editor = (item ?? new RepositoryItemTextEdit()).CreateEditor(value);
			editor.Bounds = table.GetCellDisplayRectangle(col, row, false);
			editor.EditValueChanged += Editor_EditValueChanged;
			editor.KeyDown += Editor_KeyDown;
			// Enter, Tab and Escape close or cancel the cell's edit, not the dialog (its OK or Cancel button) or Mono's table
			if (editor.Inner != null)
				editor.Inner.PreviewKeyDown += (s, e) => e.IsInputKey |= e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Escape;
			editor.Leave += Editor_Leave;
			table.Controls.Add(editor);
			editor.Focus();
		}

		void Editor_EditValueChanged(object sender, EventArgs e)
		{
			// the program's own handler of the item may have closed the editor already (CloseEditor)
			if (editor != null)
				CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(editorHandle, editorColumn, editor.EditValue));
		}

		void Editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
			{
				CloseEditor();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				HideEditor();
				e.Handled = true;
			}
		}

		void Editor_Leave(object sender, EventArgs e) { CloseEditor(); }

		/// <summary>Puts the editor's value into the cell and closes the editor; one that can't take its text stays open with its error.</summary>
		public void CloseEditor()
		{
			if (editor == null)
				return;
			if (!editor.DoValidate())
			{
				// the focus comes back to it once the click that took it away is done
				if (table.IsHandleCreated)
					table.BeginInvoke(new Action(() => editor?.Focus()));
				return;
			}
			// the program's own handler of the value taken may have closed the editor (the activity list's colour cell)
			if (editor == null)
				return;
			BaseEdit edit = editor;
			int handle = editorHandle;
			GridColumn column = editorColumn;
			object value = edit.EditValue;
			HideEditor();
			try
			{
				if (handle == NewRow)
				{
					if (value != null && !(value is DBNull) && !"".Equals(value))
						AddNewRow(column, value);
				}
				else if (!Equals(value, GetRowCellValue(handle, column)))
				{
					SetRowCellValue(handle, column, value);
					UpdateCurrentRow(handle);
				}
			}
			catch (Exception ex) when (ex is FormatException || ex.InnerException is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is NotSupportedException || ex is OverflowException)
			{
				// A value the field does not take leaves the cell as it was.
			}
		}

		void HideEditor()
		{
			if (editor == null)
				return;
			BaseEdit edit = editor;
			editor = null;
			edit.Leave -= Editor_Leave;
			edit.EditValueChanged -= Editor_EditValueChanged;
			edit.KeyDown -= Editor_KeyDown;
			// a text it could not take is dropped with its error
			edit.IsModified = false;
			edit.ErrorText = "";
			table?.Controls.Remove(edit);
			edit.Dispose();
			table?.Focus();
		}

		public void RefreshEditor(bool updateEditorValue)
		{
			if (editor != null && updateEditorValue)
				editor.EditValue = GetRowCellValue(editorHandle, editorColumn);
		}

		/// <summary>Checks the focused row (ValidateRow) after its cells were edited.</summary>
		public bool UpdateCurrentRow() { return UpdateCurrentRow(focusedHandle); }

		bool UpdateCurrentRow(int handle)
		{
			object row = GetRow(handle);
			if (row == null || ValidateRow == null)
				return true;
			var e = new ValidateRowEventArgs(handle, row);
			ValidateRow(this, e);
			if (!e.Valid)
				MessageBox.Show(table?.FindForm(), e.ErrorText, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return e.Valid;
		}

		#endregion

		#region Export

		/// <summary>Writes the visible columns of all data rows, as shown, to a CSV, HTML or Excel 2003 XML (xls) file.</summary>
		public void Export(ExportTarget target, string fileName, ExportOptionsBase options)
		{
			var columns = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
			var lines = new List<string[]> { columns.Select(c => c.Caption).ToArray() };
			for (int h = 0; h < order.Length; h++)
				lines.Add(columns.Select(c => GetRowCellDisplayText(h, c) ?? "").ToArray());
			var esc = new Func<string, string>(t => System.Security.SecurityElement.Escape(t ?? ""));
			// Unlike DevExpress, which writes XLS as a binary workbook and follows the export
			// options, this stub ignores the options argument. It writes every cell as plain text
			// with no formatting, and it always separates CSV fields with a semicolon in
			// Encoding.Default. Any other target throws.
			switch (target)
			{
				case ExportTarget.Csv:
					File.WriteAllLines(fileName, lines.Select(l => string.Join(";", l.Select(t => t.Contains(";") || t.Contains("\"") ? "\"" + t.Replace("\"", "\"\"") + "\"" : t))), System.Text.Encoding.Default);
					break;
				case ExportTarget.Html:
					File.WriteAllText(fileName, "<html><body><table border=\"1\">" + string.Concat(lines.Select((l, i) => "<tr>" + string.Concat(l.Select(t => (i == 0 ? "<th>" : "<td>") + esc(t) + (i == 0 ? "</th>" : "</td>"))) + "</tr>")) + "</table></body></html>");
					break;
				case ExportTarget.Xls:
					File.WriteAllText(fileName, "<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet ss:Name=\"Sheet1\"><Table>"
						+ string.Concat(lines.Select(l => "<Row>" + string.Concat(l.Select(t => "<Cell><Data ss:Type=\"String\">" + esc(t) + "</Data></Cell>")) + "</Row>")) + "</Table></Worksheet></Workbook>");
					break;
				default:
					throw new NotSupportedException("This export format is not available; use CSV, HTML or XLS.");
			}
		}

		#endregion

		#region Layout

		/// <summary>Writes the columns' order, widths, visibility, sorting and grouping.</summary>
		public void SaveLayoutToStream(Stream stream)
		{
			// DevExpress writes its own serializer XML, which covers filters, appearances and
			// options as OptionsLayout's Store flags and column options ask. This stub ignores
			// those settings and writes only its own small GridLayout format, so
			// RestoreLayoutFromStream here skips a layout that DevExpress saved.
			var root = new XElement("GridLayout", new XAttribute("Version", OptionsLayout.LayoutVersion ?? ""), new XAttribute("GroupCount", GroupCount));
			foreach (GridColumn c in Columns)
				root.Add(new XElement("Column", new XAttribute("Name", LayoutKey(c)), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width)));
			foreach (GridColumnSortInfo s in SortInfo)
				root.Add(new XElement("Sort", new XAttribute("Name", LayoutKey(s.Column)), new XAttribute("Order", s.SortOrder)));
			new XDocument(root).Save(stream);
		}

		public void RestoreLayoutFromStream(Stream stream)
		{
			XElement root;
			try
			{
				root = XDocument.Load(stream).Root;
			}
			catch (System.Xml.XmlException)
			{
				return;
			}
			if (root == null || root.Name != "GridLayout" || (string)root.Attribute("Version") != (OptionsLayout.LayoutVersion ?? ""))
				return;
			dataUpdateCount++;
			try
			{
				foreach (XElement e in root.Elements("Column"))
				{
					GridColumn column = Columns.FirstOrDefault(c => LayoutKey(c) == (string)e.Attribute("Name"));
					if (column == null)
						continue;
					column.Width = (int)e.Attribute("Width");
					column.SetVisibleIndex(-1);
				}
				foreach (XElement e in root.Elements("Column").OrderBy(x => (int)x.Attribute("VisibleIndex")).Where(x => (int)x.Attribute("VisibleIndex") >= 0))
				{
					GridColumn column = Columns.FirstOrDefault(c => LayoutKey(c) == (string)e.Attribute("Name"));
					if (column != null)
						SetColumnVisibleIndex(column, (int)e.Attribute("VisibleIndex"));
				}
				var sorts = root.Elements("Sort").Select(e => new { Column = Columns.FirstOrDefault(c => LayoutKey(c) == (string)e.Attribute("Name")), Order = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), (string)e.Attribute("Order")) }).Where(s => s.Column != null).ToList();
				building = true;
				SortInfo.Clear();
				SortInfo.AddRange(sorts.Select(s => new GridColumnSortInfo(s.Column, s.Order)).ToArray());
				SortInfo.GroupCount = (int)root.Attribute("GroupCount");
			}
			finally
			{
				building = false;
			}
			EndDataUpdate();
		}

		static string LayoutKey(GridColumn column) { return string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name; }

		#endregion
	}

	public class GridOptionsView
	{
		public bool ShowGroupPanel { get; set; } = true;
		public bool ShowIndicator { get; set; } = true;
		public bool ShowDetailButtons { get; set; } = true;
		public bool ShowFooter { get; set; }
		public bool ShowColumnHeaders { get; set; } = true;
		public bool ShowGroupedColumns { get; set; }
		public bool ShowViewCaption { get; set; }
		public bool ShowAutoFilterRow { get; set; }
		public bool EnableAppearanceEvenRow { get; set; }
		public bool RowAutoHeight { get; set; }
		public bool ColumnAutoWidth { get; set; } = true;
		public DefaultBoolean ShowVerticalLines { get; set; }
		public DefaultBoolean ShowHorizontalLines { get; set; }
		public DefaultBoolean ShowPreviewRowLines { get; set; }
		public NewItemRowPosition NewItemRowPosition { get; set; }
	}

	public class GridOptionsBehavior
	{
		public bool Editable { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool AutoExpandAllGroups { get; set; }
		public bool AllowIncrementalSearch { get; set; }
		public EditorShowMode EditorShowMode { get; set; }
	}

	public class GridOptionsSelection
	{
		public bool MultiSelect { get; set; }
		public bool EnableAppearanceFocusedCell { get; set; } = true;
		public bool EnableAppearanceHideSelection { get; set; } = true;
	}

	public class GridOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;
		public bool EnableFooterMenu { get; set; } = true;
		public bool EnableGroupPanelMenu { get; set; } = true;
		public bool ShowAutoFilterRowItem { get; set; } = true;
		public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
		public bool ShowGroupSortSummaryItems { get; set; } = true;
		public bool ShowSplitItem { get; set; } = true;
		public bool ShowGroupSummaryEditorItem { get; set; }
		public DefaultBoolean ShowAddNewSummaryItem { get; set; }
	}

	public class GridOptionsCustomization
	{
		public bool AllowFilter { get; set; } = true;
		public bool AllowGroup { get; set; } = true;
		public bool AllowSort { get; set; } = true;
		public bool AllowColumnMoving { get; set; } = true;
		public bool AllowColumnResizing { get; set; } = true;
		public bool AllowQuickHideColumns { get; set; } = true;
	}

	public class GridOptionsFilter
	{
		public bool AllowFilterEditor { get; set; } = true;
		public bool UseNewCustomFilterDialog { get; set; }
	}

	public class GridOptionsNavigation
	{
		public bool AutoFocusNewRow { get; set; }
	}

	public class GridOptionsFind
	{
		public bool AllowFindPanel { get; set; } = true;
	}

	public class OptionsColumnLayout
	{
		public bool AddNewColumns { get; set; } = true;
		public bool RemoveOldColumns { get; set; } = true;
		public bool StoreAllOptions { get; set; }
		public bool StoreAppearance { get; set; }
		public bool StoreLayout { get; set; } = true;
	}

	public class GridOptionsLayout
	{
		public string LayoutVersion { get; set; } = "";
		public bool StoreAllOptions { get; set; }
		public bool StoreAppearance { get; set; }
		public bool StoreDataSettings { get; set; } = true;
		public bool StoreVisualOptions { get; set; } = true;
		public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
	}

	public class GridViewAppearances
	{
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
		public AppearanceObject FooterPanel { get; } = new AppearanceObject();
	}
}
