// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
	public enum FixedStyle { None, Left, Right, Top, Bottom }

	public class OptionsColumn
	{
		public bool ReadOnly { get; set; }
		public bool AllowEdit { get; set; } = true;
		public bool AllowFocus { get; set; } = true;
		/// <summary>
		/// Left unset, this is True, the first member of DefaultBoolean, whereas DevExpress starts
		/// AllowGroup at DefaultBoolean.Default.
		/// </summary>
		public DevExpress.Utils.DefaultBoolean AllowGroup { get; set; }
		public bool AllowMove { get; set; } = true;
		public bool AllowShowHide { get; set; } = true;
		public bool AllowSize { get; set; } = true;
		public bool FixedWidth { get; set; }
		public bool ShowCaption { get; set; } = true;
		public bool ShowInCustomizationForm { get; set; } = true;
	}

	public class OptionsColumnFilter
	{
		public bool AllowFilter { get; set; } = true;
		public bool AllowAutoFilter { get; set; } = true;
		/// <summary>
		/// Likewise starts at True here, not at DefaultBoolean.Default as in DevExpress.
		/// </summary>
		public DefaultBoolean AllowFilterModeChanging { get; set; }
	}

	/// <summary>A column of a view: the field it shows and how it shows, sorts and groups it.</summary>
	public class GridColumn : Component
	{
		int visibleIndex = -1;
		bool visible;
		int width = 75;
		string caption;
		GridColumnSummaryItemCollection summary = new GridColumnSummaryItemCollection();

		public GridColumn()
		{
			summary.Changed += (s, e) => View?.OnLayoutChanged();
		}

		public GridView View { get; internal set; }
		public string Name { get; set; } = "";
		public string FieldName { get; set; } = "";
		public string Caption { get { return caption ?? View?.FieldCaption(FieldName) ?? FieldName; } set { caption = value; View?.OnLayoutChanged(); } }
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public RepositoryItem ColumnEdit { get; set; }
		public ColumnSortMode SortMode { get; set; }
		public ColumnGroupInterval GroupInterval { get; set; }
		public ShowButtonModeEnum ShowButtonMode { get; set; }
		public FixedStyle Fixed { get; set; }
		public bool ReadOnly { get { return OptionsColumn.ReadOnly; } }
		public GridColumnSummaryItemCollection Summary { get { return summary; } }

		public GridColumnSummaryItem SummaryItem
		{
			get
			{
				if (summary.Count == 0)
					summary.Add(new GridColumnSummaryItem());
				return (GridColumnSummaryItem)summary[0];
			}
		}

		public int Width
		{
			get { return width; }
			set { width = value; View?.OnLayoutChanged(); }
		}

		// the width a user gave the column in its table, which needs no new layout
		internal void SetWidth(int value) { width = value; }

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible == value)
					return;
				visible = value;
				if (View != null)
					View.SetColumnVisibleIndex(this, value ? int.MaxValue : -1);
				else
					visibleIndex = value ? Math.Max(visibleIndex, 0) : -1;
			}
		}

		public int VisibleIndex
		{
			get { return visibleIndex; }
			set
			{
				if (View != null)
					View.SetColumnVisibleIndex(this, value);
				else
				{
					visibleIndex = value;
					visible = value >= 0;
				}
			}
		}

		internal void SetVisibleIndex(int index)
		{
			visibleIndex = index;
			visible = index >= 0;
		}

		// Sorting and grouping are kept in the view's SortInfo; a column without a view keeps them here.
		ColumnSortOrder ownSortOrder;
		int ownSortIndex = -1, ownGroupIndex = -1;

		public ColumnSortOrder SortOrder
		{
			get { return View != null ? View.SortInfo.GetOrder(this) : ownSortOrder; }
			set { if (View != null) View.SortInfo.SetOrder(this, value); else ownSortOrder = value; }
		}

		public int SortIndex
		{
			get { return View != null ? View.SortInfo.GetSortIndex(this) : ownSortIndex; }
			set { if (View != null) View.SortInfo.SetSortIndex(this, value); else ownSortIndex = value; }
		}

		public int GroupIndex
		{
			get { return View != null ? View.SortInfo.GetGroupIndex(this) : ownGroupIndex; }
			set { if (View != null) View.SortInfo.SetGroupIndex(this, value); else ownGroupIndex = value; }
		}

		internal void MoveSortingTo(GridView view)
		{
			if (ownGroupIndex >= 0)
				view.SortInfo.SetGroupIndex(this, ownGroupIndex);
			else if (ownSortIndex >= 0 || ownSortOrder != ColumnSortOrder.None)
				view.SortInfo.SetSortIndex(this, Math.Max(ownSortIndex, 0));
			if (ownSortOrder != ColumnSortOrder.None)
				view.SortInfo.SetOrder(this, ownSortOrder);
		}

		public override string ToString() { return Caption; }
	}

	public class GridColumnCollection : List<GridColumn>
	{
		readonly GridView view;

		internal GridColumnCollection(GridView view) { this.view = view; }

		public GridColumn Add()
		{
			var column = new GridColumn();
			Add(column);
			return column;
		}

		public new void Add(GridColumn column)
		{
			base.Add(column);
			view.OnColumnAdded(column);
		}

		public void AddRange(GridColumn[] columns)
		{
			foreach (GridColumn column in columns)
				Add(column);
		}

	}

	public class GridColumnSortInfo
	{
		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
		{
			Column = column;
			SortOrder = sortOrder;
		}

		public GridColumn Column { get; }
		public ColumnSortOrder SortOrder { get; internal set; }
	}

	/// <summary>The columns a view sorts by: the first GroupCount of them group the rows.</summary>
	public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
	{
		readonly GridView view;
		int groupCount;

		internal GridColumnSortInfoCollection(GridView view) { this.view = view; }

		public int GroupCount
		{
			get { return Math.Min(groupCount, Count); }
			set { groupCount = Math.Max(0, value); view.OnSortChanged(); }
		}

		public void AddRange(GridColumnSortInfo[] items)
		{
			foreach (var item in items)
			{
				RemoveAll(i => i.Column == item.Column);
				Add(item);
			}
			view.OnSortChanged();
		}

		public new void Clear()
		{
			base.Clear();
			groupCount = 0;
			view.OnSortChanged();
		}

		internal void Remove(GridColumn column)
		{
			int index = FindIndex(i => i.Column == column);
			if (index < 0)
				return;
			RemoveAt(index);
			if (index < groupCount)
				groupCount--;
		}

		internal ColumnSortOrder GetOrder(GridColumn column)
		{
			return this.FirstOrDefault(i => i.Column == column)?.SortOrder ?? ColumnSortOrder.None;
		}

		internal int GetGroupIndex(GridColumn column)
		{
			int index = FindIndex(i => i.Column == column);
			return index < GroupCount ? index : -1;
		}

		internal int GetSortIndex(GridColumn column)
		{
			int index = FindIndex(i => i.Column == column);
			return index >= GroupCount ? index - GroupCount : -1;
		}

		internal void SetOrder(GridColumn column, ColumnSortOrder order)
		{
			var item = this.FirstOrDefault(i => i.Column == column);
			if (order == ColumnSortOrder.None)
			{
				if (item != null && GetGroupIndex(column) < 0)
					Remove(column);
			}
			else if (item != null)
				item.SortOrder = order;
			else
				Add(new GridColumnSortInfo(column, order));
			view.OnSortChanged();
		}

		internal void SetGroupIndex(GridColumn column, int index)
		{
			ColumnSortOrder order = GetOrder(column);
			Remove(column);
			if (index >= 0)
			{
				Insert(Math.Min(index, GroupCount), new GridColumnSortInfo(column, order == ColumnSortOrder.None ? ColumnSortOrder.Ascending : order));
				groupCount = GroupCount + 1;
			}
			view.OnSortChanged();
		}

		internal void SetSortIndex(GridColumn column, int index)
		{
			ColumnSortOrder order = GetOrder(column);
			Remove(column);
			if (index >= 0)
				Insert(Math.Min(GroupCount + index, Count), new GridColumnSortInfo(column, order == ColumnSortOrder.None ? ColumnSortOrder.Ascending : order));
			view.OnSortChanged();
		}
	}
}
