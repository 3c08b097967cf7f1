// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections;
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
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }

	public abstract class BaseView : Component, ISupportInitialize
	{
		public GridControl GridControl { get; set; }
		public string Name { get; set; } = "";
		public BorderStyles BorderStyle { get; set; }
		public object Tag { get; set; }

		public virtual void BeginInit() { }
		public virtual void EndInit() { }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
	public enum NewItemRowPosition { None, Top, Bottom }
	public enum GridMenuType { User, Column, Group, Row, Summary }

	/// <summary>Shows the rows of the grid's data source as a table: columns, sorting, grouping, selection, summaries and editing.</summary>
	public partial class GridView : BaseView
	{
		const int NoRow = GridControl.InvalidRowHandle;
		const int NewRow = GridControl.NewItemRowHandle;

		// Rows are told apart by reference, whatever their Equals says.
		sealed class SameObject : IEqualityComparer<object>
		{
			public static readonly SameObject Comparer = new SameObject();
			public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}

		class GroupRow
		{
			public int Handle, Level, Parent, First, Count;
			public GridColumn Column;
			public object Value;
			public bool Expanded;
			public List<int> Children = new List<int>();
		}

		GridTable table;
		object dataSource;
		List<object> items = new List<object>();
		int[] order = new int[0], handleOf = new int[0];
		Dictionary<object, int> indexOf = new Dictionary<object, int>(SameObject.Comparer);
		List<GroupRow> groups = new List<GroupRow>();
		List<int> topRows = new List<int>();
		List<int> shown = new List<int>();
		HashSet<object> selected = new HashSet<object>(SameObject.Comparer);
		HashSet<string> expandedKeys = new HashSet<string>();
		int focusedHandle = NoRow;
		int updateCount, dataUpdateCount, selectionCount;
		bool building, syncing;

		public GridView()
		{
			Columns = new GridColumnCollection(this);
			SortInfo = new GridColumnSortInfoCollection(this);
			GroupSummary.Changed += (s, e) => OnLayoutChanged();
		}

		public GridColumnCollection Columns { get; }
		public GridColumnSortInfoCollection SortInfo { get; }
		public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
		public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
		public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
		public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
		public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
		public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();
		public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
		public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		public DrawFocusRectStyle FocusRectStyle { get; set; }
		public string GroupFormat { get; set; } = "{0}: [#image]{1} {2}";
		public string NewItemRowText { get; set; }
		public string ViewCaption { get { return viewCaption; } set { viewCaption = value; OnLayoutChanged(); } }
		string viewCaption;
		public Rectangle CustomizationFormBounds { get; set; }
		public int FixedLineWidth { get; set; }
		public int PreviewLineCount { get; set; }
		public bool SynchronizeClones { get; set; }
		public object Images { get; set; }
		public int RowHeight { get; set; } = -1;
		public int GroupRowHeight { get; set; } = -1;
		public ShowButtonModeEnum ShowButtonMode { get; set; }

		public int GroupCount
		{
			get { return SortInfo.GroupCount; }
			set { SortInfo.GroupCount = value; }
		}

		public IList<GridColumn> GroupedColumns { get { return SortInfo.Take(SortInfo.GroupCount).Select(i => i.Column).ToList(); } }
		public bool IsEmpty { get { return order.Length == 0; } }
		public int DataRowCount { get { return order.Length; } }
		public int RowCount { get { return shown.Count; } }
		public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

		public GridColumn FocusedColumn
		{
			get { return table?.CurrentCell != null ? table.Columns[table.CurrentCell.ColumnIndex].Tag as GridColumn : null; }
			set
			{
				int row = shown.IndexOf(focusedHandle);
				int col = table == null || value == null ? -1 : table.Columns.Cast<DataGridViewColumn>().ToList().FindIndex(c => c.Tag == value);
				if (TableHasRow(row) && col >= 0)
					Sync(() => table.CurrentCell = table[col, row]);
			}
		}

		#region Events

		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event SelectionChangedEventHandler SelectionChanged;
		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
		public event RowCellCustomDrawEventHandler CustomDrawCell;
		public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
		public event CustomColumnSortEventHandler CustomColumnSort;
		public event CustomColumnSortEventHandler CustomColumnGroup;
		public event CustomSummaryEventHandler CustomSummaryCalculate;
		public event CellValueChangedEventHandler CellValueChanging;
		public event CellValueChangedEventHandler CellValueChanged;
		public event ValidateRowEventHandler ValidateRow;
		public event CustomRowCellEditEventHandler CustomRowCellEdit;
		public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
		public event CancelEventHandler ShowingEditor;
		public event InitNewRowEventHandler InitNewRow;
		public event RowClickEventHandler RowClick;
		public event PopupMenuShowingEventHandler PopupMenuShowing;
		public event EventHandler DoubleClick;
		public event KeyEventHandler KeyDown;

		#endregion

		#region Data

		internal void SetDataSource(object source)
		{
			if (dataSource is IBindingList old)
				old.ListChanged -= Source_ListChanged;
			dataSource = source;
			if (dataSource is IBindingList list)
				list.ListChanged += Source_ListChanged;
			RefreshData();
		}

		// the display name of a field of the rows (of its last part, as in EquipmentItem.State): the caption of a column that has none of its own
		internal string FieldCaption(string field)
		{
			PropertyDescriptor property = null;
			PropertyDescriptorCollection properties = dataSource == null ? null : ListBindingHelper.GetListItemProperties(dataSource);
			foreach (string part in field.Split('.'))
			{
				property = properties?.Find(part, false);
				properties = property == null ? null : TypeDescriptor.GetProperties(property.PropertyType);
			}
			return property?.DisplayName;
		}

		void Source_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (!building && dataUpdateCount == 0 && e.ListChangedType != ListChangedType.ItemChanged)
			{
				RefreshData();
				// a row added to the source takes the focus where the view asks for it
				if (e.ListChangedType == ListChangedType.ItemAdded && OptionsNavigation.AutoFocusNewRow && sender is IList list)
					FocusedRowHandle = GetRowHandleOfRow(list[e.NewIndex]);
			}
			else if (e.ListChangedType == ListChangedType.ItemChanged)
				table?.Invalidate();
		}

		public void RefreshData()
		{
			if (dataUpdateCount > 0)
				return;
			object focusedRow = GetRow(focusedHandle);
			int previous = focusedHandle, place = shown.IndexOf(focusedHandle);
			building = true;
			try
			{
				items.Clear();
				object source = dataSource is IListSource ls ? ls.GetList() : dataSource;
				if (source is IEnumerable e)
					foreach (object item in e)
						items.Add(item);
				BuildRows();
			}
			finally
			{
				building = false;
			}
			int removed = selected.RemoveWhere(o => !indexOf.ContainsKey(o));
			int handle = focusedRow != null ? GetRowHandleOfRow(focusedRow) : NoRow;
			if (handle == NoRow && order.Length > 0)
			{
				// a focused row that left the list gives the focus to the row now in its place
				var rows = shown.Where(h => h != NewRow).DefaultIfEmpty(0).ToList();
				handle = rows[focusedRow != null ? Math.Max(0, Math.Min(place, rows.Count - 1)) : 0];
			}
			UpdateTable();
			SetFocusedRowHandle(handle, true);
			if (previous == focusedHandle && focusedRow != null && GetRow(focusedHandle) != focusedRow)
				FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(focusedHandle));
			if (OptionsSelection.MultiSelect && selected.Count == 0 && focusedHandle >= 0)
			{
				// At first the focused row is the selection.
				selected.Add(GetRow(focusedHandle));
				removed++;
			}
			if (removed > 0)
				SelectionUpdated();
		}

		public void BeginUpdate() { updateCount++; }
		public void EndUpdate() { if (--updateCount <= 0) { updateCount = 0; UpdateTable(); } }
		public void BeginDataUpdate() { dataUpdateCount++; }
		public void EndDataUpdate() { if (--dataUpdateCount <= 0) { dataUpdateCount = 0; RefreshData(); } }
		public override void BeginInit() { updateCount++; dataUpdateCount++; }
		public override void EndInit() { updateCount = Math.Max(0, updateCount - 1); EndDataUpdate(); }
		public void BeginSelection() { selectionCount++; }
		public void EndSelection() { if (--selectionCount <= 0) { selectionCount = 0; SyncSelectionToTable(); OnSelectionChanged(); } }

		internal void OnSortChanged()
		{
			if (!building && dataUpdateCount == 0 && table != null)
				RefreshData();
		}

		internal void OnLayoutChanged()
		{
			if (!building && updateCount == 0)
				UpdateTable();
		}

		internal void OnColumnAdded(GridColumn column)
		{
			column.View = this;
			if (column.VisibleIndex >= 0)
				SetColumnVisibleIndex(column, column.VisibleIndex);
			column.MoveSortingTo(this);
			OnLayoutChanged();
		}

		internal void SetColumnVisibleIndex(GridColumn column, int index)
		{
			var visible = Columns.Where(c => c != column && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList();
			if (index >= 0)
				visible.Insert(Math.Min(index, visible.Count), column);
			else
				column.SetVisibleIndex(-1);
			for (int i = 0; i < visible.Count; i++)
				visible[i].SetVisibleIndex(i);
			OnLayoutChanged();
		}

		void BuildRows()
		{
			var sorts = SortInfo.ToList();
			var index = Enumerable.Range(0, items.Count).ToList();
			if (sorts.Count > 0)
				index.Sort((a, b) =>
				{
					foreach (var s in sorts)
					{
						int r = CompareRows(s.Column, a, b);
						if (r != 0)
							return s.SortOrder == ColumnSortOrder.Descending ? -r : r;
					}
					return a.CompareTo(b);
				});
			order = index.ToArray();
			handleOf = new int[order.Length];
			for (int h = 0; h < order.Length; h++)
				handleOf[order[h]] = h;
			indexOf.Clear();
			for (int i = 0; i < items.Count; i++)
				if (items[i] != null && !indexOf.ContainsKey(items[i]))
					indexOf[items[i]] = i;

			groups.Clear();
			topRows = BuildGroups(0, 0, order.Length, NoRow, "");
			BuildShown();
		}

		List<int> BuildGroups(int level, int first, int count, int parent, string parentKey)
		{
			var result = new List<int>();
			if (level >= GroupCount)
			{
				result.AddRange(Enumerable.Range(first, count));
				return result;
			}
			GridColumn column = SortInfo[level].Column;
			int start = first;
			while (start < first + count)
			{
				object value = GetRowCellValue(start, column);
				int end = start + 1;
				while (end < first + count && CompareGroupValues(column, start, end) == 0)
					end++;
				var group = new GroupRow { Handle = -(groups.Count + 1), Level = level, Parent = parent, First = start, Count = end - start, Column = column, Value = GroupValue(column, value) };
				string key = parentKey + "|" + Convert.ToString(group.Value);
				group.Expanded = OptionsBehavior.AutoExpandAllGroups || expandedKeys.Contains(key);
				groups.Add(group);
				group.Children = BuildGroups(level + 1, start, end - start, group.Handle, key);
				result.Add(group.Handle);
				start = end;
			}
			return result;
		}

		static object GroupValue(GridColumn column, object value)
		{
			if (column.GroupInterval == ColumnGroupInterval.DateMonth && value is DateTime d)
				return new DateTime(d.Year, d.Month, 1);
			return value;
		}

		int CompareGroupValues(GridColumn column, int handle1, int handle2)
		{
			object v1 = GetRowCellValue(handle1, column), v2 = GetRowCellValue(handle2, column);
			if (column.SortMode == ColumnSortMode.Custom && CustomColumnGroup != null)
			{
				var e = new CustomColumnSortEventArgs(column, v1, v2, GetRow(handle1), GetRow(handle2));
				CustomColumnGroup(this, e);
				if (e.Handled)
					return e.Result;
			}
			return Equals(GroupValue(column, v1), GroupValue(column, v2)) ? 0 : 1;
		}

		int CompareRows(GridColumn column, int index1, int index2)
		{
			object v1 = GetValue(items[index1], column.FieldName), v2 = GetValue(items[index2], column.FieldName);
			if (column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
			{
				var e = new CustomColumnSortEventArgs(column, v1, v2, items[index1], items[index2]);
				CustomColumnSort(this, e);
				if (e.Handled)
					return e.Result;
			}
			if (column.SortMode == ColumnSortMode.DisplayText)
				return string.Compare(GetDisplayText(items[index1], -1, column, v1), GetDisplayText(items[index2], -1, column, v2), StringComparison.CurrentCulture);
			return CompareValues(v1, v2);
		}

		static int CompareValues(object v1, object v2)
		{
			if (v1 == null || v1 is DBNull)
				return v2 == null || v2 is DBNull ? 0 : -1;
			if (v2 == null || v2 is DBNull)
				return 1;
			if (v1 is string s1 && v2 is string s2)
				return string.Compare(s1, s2, StringComparison.CurrentCulture);
			if (v1 is IComparable c && v1.GetType() == v2.GetType())
				return c.CompareTo(v2);
			return string.Compare(v1.ToString(), v2.ToString(), StringComparison.CurrentCulture);
		}

		void BuildShown()
		{
			shown.Clear();
			AddShown(topRows);
			if (OptionsView.NewItemRowPosition != NewItemRowPosition.None && SourceList != null && SourceList.AllowNew && OptionsBehavior.Editable)
				shown.Insert(OptionsView.NewItemRowPosition == NewItemRowPosition.Top ? 0 : shown.Count, NewRow);
		}

		IBindingList SourceList { get { return (dataSource is IListSource ls ? ls.GetList() : dataSource) as IBindingList; } }

		/// <summary>Adds a row to the data source from a value typed in the new item row.</summary>
		void AddNewRow(GridColumn column, object value)
		{
			IBindingList list = SourceList;
			object row = list.AddNew();
			RefreshData();
			int handle = GetRowHandleOfRow(row);
			InitNewRow?.Invoke(this, new InitNewRowEventArgs(handle));
			SetRowCellValue(handle, column, value);
			(list as ICancelAddNew)?.EndNew(list.IndexOf(row));
			RefreshData();
			handle = GetRowHandleOfRow(row);
			if (!UpdateCurrentRow(handle))
			{
				if (list is ICancelAddNew cancel)
					cancel.CancelNew(list.IndexOf(row));
				if (list.Contains(row))
					list.Remove(row);
				RefreshData();
				return;
			}
			FocusedRowHandle = handle;
		}

		void AddShown(List<int> rows)
		{
			foreach (int handle in rows)
			{
				shown.Add(handle);
				if (handle < 0)
				{
					GroupRow group = groups[-handle - 1];
					if (group.Expanded)
						AddShown(group.Children);
				}
			}
		}

		string GroupKey(GroupRow group)
		{
			string key = "";
			for (GroupRow g = group; g != null; g = g.Parent == NoRow ? null : groups[-g.Parent - 1])
				key = "|" + Convert.ToString(g.Value) + key;
			return key;
		}

		static readonly Dictionary<string, PropertyDescriptor> descriptors = new Dictionary<string, PropertyDescriptor>();

		internal static object GetValue(object row, string fieldName)
		{
			if (row == null || string.IsNullOrEmpty(fieldName))
				return null;
			object value = row;
			foreach (string part in fieldName.Split('.'))
			{
				if (value == null)
					return null;
				PropertyDescriptor pd = FindProperty(value, part);
				if (pd == null)
					return null;
				value = pd.GetValue(value);
			}
			return value;
		}

		internal static PropertyDescriptor FindProperty(object obj, string name)
		{
			string key = obj.GetType().FullName + ":" + name;
			if (!descriptors.TryGetValue(key, out PropertyDescriptor pd))
				descriptors[key] = pd = TypeDescriptor.GetProperties(obj)[name];
			return pd;
		}

		#endregion

		#region Rows

		public bool IsValidRowHandle(int rowHandle)
		{
			return rowHandle >= 0 ? rowHandle < order.Length : rowHandle != NoRow && -rowHandle - 1 < groups.Count;
		}

		bool IsGroupRow(int rowHandle) { return rowHandle < 0 && IsValidRowHandle(rowHandle); }

		public object GetRow(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < order.Length ? items[order[rowHandle]] : null;
		}

		public object GetFocusedRow() { return GetRow(focusedHandle); }

		public int GetRowHandle(int dataSourceIndex)
		{
			return dataSourceIndex >= 0 && dataSourceIndex < handleOf.Length ? handleOf[dataSourceIndex] : NoRow;
		}

		int GetRowHandleOfRow(object row)
		{
			return row != null && indexOf.TryGetValue(row, out int index) ? GetRowHandle(index) : NoRow;
		}

		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			if (column == null)
				return null;
			if (rowHandle < 0)
			{
				GroupRow group = IsValidRowHandle(rowHandle) ? groups[-rowHandle - 1] : null;
				return group != null && group.Column == column ? group.Value : null;
			}
			return GetValue(GetRow(rowHandle), column.FieldName);
		}

		string GetRowCellDisplayText(int rowHandle, GridColumn column)
		{
			return GetDisplayText(GetRow(rowHandle), rowHandle, column, GetRowCellValue(rowHandle, column));
		}

		public void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			object row = GetRow(rowHandle);
			if (row == null || column == null)
				return;
			int dot = column.FieldName.LastIndexOf('.');
			object owner = dot < 0 ? row : GetValue(row, column.FieldName.Substring(0, dot));
			PropertyDescriptor pd = owner == null ? null : FindProperty(owner, column.FieldName.Substring(dot + 1));
			if (pd == null || pd.IsReadOnly)
				return;
			value = ConvertTo(value, pd.PropertyType);
			pd.SetValue(owner, value);
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
			table?.Invalidate();
		}

		internal static object ConvertTo(object value, Type type)
		{
			Type target = Nullable.GetUnderlyingType(type) ?? type;
			if (value == null || value is DBNull || target.IsInstanceOfType(value))
				return value is DBNull ? null : value;
			if (value is string s)
			{
				if (s.Length == 0 && (!target.IsValueType || target != type))
					return null;
				return TypeDescriptor.GetConverter(target).ConvertFromString(null, System.Globalization.CultureInfo.CurrentCulture, s);
			}
			if (target.IsEnum)
				return Enum.ToObject(target, value);
			return Convert.ChangeType(value, target);
		}

		public int GetRowLevel(int rowHandle)
		{
			if (rowHandle < 0)
				return IsValidRowHandle(rowHandle) ? groups[-rowHandle - 1].Level : 0;
			return GroupCount;
		}

		public int GetParentRowHandle(int rowHandle)
		{
			if (rowHandle < 0)
				return IsValidRowHandle(rowHandle) ? groups[-rowHandle - 1].Parent : NoRow;
			GroupRow parent = groups.LastOrDefault(g => g.Level == GroupCount - 1 && rowHandle >= g.First && rowHandle < g.First + g.Count);
			return parent != null ? parent.Handle : NoRow;
		}

		public object GetGroupRowValue(int rowHandle)
		{
			return IsGroupRow(rowHandle) ? groups[-rowHandle - 1].Value : null;
		}

		public bool GetRowExpanded(int rowHandle)
		{
			return IsGroupRow(rowHandle) && groups[-rowHandle - 1].Expanded;
		}

		public void SetRowExpanded(int rowHandle, bool expanded, bool recursive)
		{
			if (!IsGroupRow(rowHandle))
				return;
			GroupRow group = groups[-rowHandle - 1];
			group.Expanded = expanded;
			if (expanded)
				expandedKeys.Add(GroupKey(group));
			else
				expandedKeys.Remove(GroupKey(group));
			if (recursive)
				foreach (int child in group.Children.Where(c => c < 0))
					SetRowExpanded(child, expanded, true);
			if (!recursive || group.Parent == NoRow)
				UpdateShown();
		}

		public void ExpandAllGroups()
		{
			foreach (GroupRow g in groups)
			{
				g.Expanded = true;
				expandedKeys.Add(GroupKey(g));
			}
			UpdateShown();
		}

		public void CollapseAllGroups()
		{
			foreach (GroupRow g in groups)
				g.Expanded = false;
			expandedKeys.Clear();
			UpdateShown();
		}

		void UpdateShown()
		{
			BuildShown();
			if (updateCount == 0)
				UpdateTable();
		}

		public void MakeRowVisible(int rowHandle)
		{
			for (int p = GetParentRowHandle(rowHandle); p != NoRow; p = GetParentRowHandle(p))
				if (!GetRowExpanded(p))
					SetRowExpanded(p, true, false);
			int row = shown.IndexOf(rowHandle);
			if (TableHasRow(row) && (row < table.FirstDisplayedScrollingRowIndex || row >= table.FirstDisplayedScrollingRowIndex + table.DisplayedRowCount(false)))
				Sync(() => table.FirstDisplayedScrollingRowIndex = row);
		}

		public int FocusedRowHandle
		{
			get { return focusedHandle; }
			set
			{
				SetFocusedRowHandle(value, false);
				// a row focused from code out of the selection is the selection of a multi-select view too, as a click without Ctrl makes it
				// (a row of the selection, focused for its context menu, keeps the selection)
				object row = GetRow(focusedHandle);
				if (OptionsSelection.MultiSelect && row != null && !selected.Contains(row))
				{
					selected.Clear();
					selected.Add(row);
					SelectionUpdated();
				}
			}
		}

		void SetFocusedRowHandle(int handle, bool force)
		{
			if (!IsValidRowHandle(handle) && !(handle == NewRow && shown.Contains(NewRow)))
				handle = NoRow;
			int previous = focusedHandle;
			if (previous == handle && !force)
				return;
			focusedHandle = handle;
			if (handle != NoRow)
				MakeRowVisible(handle);
			if (!OptionsSelection.MultiSelect && handle >= 0)
			{
				selected.Clear();
				selected.Add(GetRow(handle));
			}
			int row = shown.IndexOf(handle);
			if (TableHasRow(row) && (table.CurrentCell == null || table.CurrentCell.RowIndex != row))
				Sync(() => table.CurrentCell = table[Math.Max(0, table.CurrentCell?.ColumnIndex ?? FirstVisibleColumn()), row]);
			SyncSelectionToTable();
			if (previous != handle)
				FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(handle));
		}

		// The table shows the view's rows unless an update holds it back.
		bool TableHasRow(int row)
		{
			return table != null && row >= 0 && row < table.RowCount && table.RowCount == shown.Count && table.Columns.Count > 0;
		}

		int FirstVisibleColumn()
		{
			for (int i = 0; i < table.Columns.Count; i++)
				if (table.Columns[i].Visible)
					return i;
			return 0;
		}

		#endregion

		#region Selection

		public int[] GetSelectedRows()
		{
			if (!OptionsSelection.MultiSelect)
				return focusedHandle >= 0 ? new[] { focusedHandle } : new int[0];
			return selected.Select(GetRowHandleOfRow).Where(h => h != NoRow).OrderBy(h => h).ToArray();
		}

		public bool IsRowSelected(int rowHandle)
		{
			object row = GetRow(rowHandle);
			return row != null && (OptionsSelection.MultiSelect ? selected.Contains(row) : rowHandle == focusedHandle);
		}

		public void SelectRow(int rowHandle)
		{
			object row = GetRow(rowHandle);
			if (row != null && selected.Add(row))
				SelectionUpdated();
		}

		public void SelectRows(int startRowHandle, int endRowHandle)
		{
			int from = shown.IndexOf(startRowHandle), to = shown.IndexOf(endRowHandle);
			if (from > to)
			{
				int t = from;
				from = to;
				to = t;
			}
			if (from < 0)
				return;
			for (int i = from; i <= to; i++)
				if (shown[i] >= 0)
					selected.Add(GetRow(shown[i]));
			SelectionUpdated();
		}

		public void SelectAll()
		{
			foreach (object item in items)
				selected.Add(item);
			SelectionUpdated();
		}

		public void ClearSelection()
		{
			if (selected.Count == 0)
				return;
			selected.Clear();
			SelectionUpdated();
		}

		void SelectionUpdated()
		{
			if (selectionCount > 0)
				return;
			SyncSelectionToTable();
			OnSelectionChanged();
		}

		void OnSelectionChanged()
		{
			// Every change is reported as Refresh with NoRow as the controller row. DevExpress
			// reports a single added or removed row as Add or Remove, with that row's handle.
			SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, NoRow));
		}

		#endregion

		#region Display and summaries

		internal string GetDisplayText(object row, int rowHandle, GridColumn column, object value)
		{
			RepositoryItem item = column.ColumnEdit;
			if (CustomRowCellEdit != null && rowHandle >= 0)
			{
				var ce = new CustomRowCellEditEventArgs(rowHandle, column, item);
				CustomRowCellEdit(this, ce);
				item = ce.RepositoryItem;
			}
			string text;
			if (value is DateTime date && date == DateTime.MinValue && (item == null || item is RepositoryItemDateEdit))
				text = ""; // a date editor's NullDate, the column's own or the one a date column gets, shows as empty
			else if (item != null)
				text = column.DisplayFormat.IsEmpty ? item.GetDisplayText(value) : item.GetDisplayText(column.DisplayFormat, value);
			else
				text = FormatValue(column.DisplayFormat, value);
			if (CustomColumnDisplayText != null)
			{
				var e = new CustomColumnDisplayTextEventArgs(rowHandle, column, value, text);
				CustomColumnDisplayText(this, e);
				text = e.DisplayText;
			}
			return text;
		}

		internal static string FormatValue(FormatInfo format, object value)
		{
			if (value != null && format.Format is ICustomFormatter)
			{
				string fs = format.FormatString ?? "";
				return string.Format(format.Format, fs.Contains("{") ? fs : fs.Length > 0 ? "{0:" + fs + "}" : "{0}", value);
			}
			return format.GetDisplayText(value);
		}

		object CalcSummary(GridSummaryItem item, GridColumn column, int first, int count, bool total)
		{
			string field = string.IsNullOrEmpty(item.FieldName) ? column?.FieldName : item.FieldName;
			var values = Enumerable.Range(first, count).Select(h => GetValue(GetRow(h), field)).Where(v => v != null && !(v is DBNull)).ToList();
			switch (item.SummaryType)
			{
				case SummaryItemType.Count:
					return count;
				case SummaryItemType.Sum:
					return SumOf(values);
				case SummaryItemType.Average:
					return values.Count == 0 ? null : values[0] is TimeSpan ? (object)TimeSpan.FromTicks((long)(((TimeSpan)SumOf(values)).Ticks / values.Count)) : Convert.ToDouble(SumOf(values)) / values.Count;
				case SummaryItemType.Min:
					return values.Count == 0 ? null : values.Aggregate((a, b) => CompareValues(a, b) <= 0 ? a : b);
				case SummaryItemType.Max:
					return values.Count == 0 ? null : values.Aggregate((a, b) => CompareValues(a, b) >= 0 ? a : b);
				case SummaryItemType.Custom:
					if (CustomSummaryCalculate == null)
						return null;
					var e = new CustomSummaryEventArgs { Item = item, IsTotalSummary = total, SummaryProcess = CustomSummaryProcess.Start, RowHandle = first };
					CustomSummaryCalculate(this, e);
					e.SummaryProcess = CustomSummaryProcess.Calculate;
					for (int h = first; h < first + count; h++)
					{
						e.RowHandle = h;
						e.FieldValue = GetValue(GetRow(h), field);
						CustomSummaryCalculate(this, e);
					}
					e.SummaryProcess = CustomSummaryProcess.Finalize;
					e.RowHandle = count > 0 ? first + count - 1 : NoRow;
					CustomSummaryCalculate(this, e);
					return e.TotalValue;
			}
			return null;
		}

		static object SumOf(List<object> values)
		{
			if (values.Count > 0 && values[0] is TimeSpan)
				return new TimeSpan(values.Sum(v => ((TimeSpan)v).Ticks));
			if (values.Count > 0 && values[0] is decimal)
				return values.Sum(v => (decimal)v);
			if (values.Count > 0 && (values[0] is int || values[0] is long || values[0] is short))
				return values.Sum(v => Convert.ToInt64(v));
			return values.Sum(v => Convert.ToDouble(v));
		}

		public string GetGroupSummaryText(int rowHandle)
		{
			if (!IsGroupRow(rowHandle))
				return "";
			GroupRow group = groups[-rowHandle - 1];
			return string.Join(", ", GroupSummary.Where(i => i.SummaryType != SummaryItemType.None)
				.Select(i => i.GetDisplayText(CalcSummary(i, null, group.First, group.Count, false))));
		}

		string GetGroupRowText(GroupRow group)
		{
			GridColumn column = group.Column;
			string value = GetDisplayText(GetRow(group.First), group.Handle, column, group.Value);
			if (column.GroupInterval == ColumnGroupInterval.DateMonth && group.Value is DateTime d)
				value = d.ToString("MMMM yyyy");
			string summary = GetGroupSummaryText(group.Handle);
			string text;
			try
			{
				text = string.Format((GroupFormat ?? "{0}: {1} {2}").Replace("[#image]", ""), column.Caption, value, summary).Trim();
			}
			catch (FormatException)
			{
				text = column.Caption + ": " + value + " " + summary;
			}
			if (CustomDrawGroupRow != null)
			{
				var info = new GridGroupRowInfo { RowHandle = group.Handle, Column = column, GroupText = text };
				CustomDrawGroupRow(this, new RowObjectCustomDrawEventArgs(info));
				text = info.GroupText;
			}
			return text;
		}

		internal void PaintFooter(Graphics g, Rectangle bounds, Font font)
		{
			if (table == null)
				return;
			int x = table.RowHeadersVisible ? table.RowHeadersWidth : 0;
			x -= table.HorizontalScrollingOffset;
			foreach (DataGridViewColumn c in table.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex))
			{
				var column = (GridColumn)c.Tag;
				string text = string.Join(" ", column.Summary.Where(i => i.SummaryType != SummaryItemType.None).Select(i => i.GetDisplayText(CalcSummary(i, column, 0, order.Length, true))));
				TextRenderer.DrawText(g, text, font, new Rectangle(x + 2, bounds.Top, c.Width - 4, bounds.Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				x += c.Width;
			}
		}

		#endregion
	}
}
