// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	public enum ColumnSortMode { Default, Value, DisplayText, Custom }
	public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, Alphabetical, DisplayText }

	/// <summary>Shows the rows of its DataSource through its main view (a GridView on a DataGridView).</summary>
	public class GridControl : UserControl, ISupportInitialize
	{
		public const int InvalidRowHandle = int.MinValue;
		public const int NewItemRowHandle = int.MinValue + 1;

		object dataSource;
		BaseView mainView;
		internal readonly GridTable Table;
		internal readonly GridFooter Footer;
		internal readonly Label Caption;

		public GridControl()
		{
			Table = new GridTable { Dock = DockStyle.Fill };
			Footer = new GridFooter { Dock = DockStyle.Bottom, Height = 20, Visible = false };
			Caption = new Label { Dock = DockStyle.Top, Height = 20, Visible = false, TextAlign = ContentAlignment.MiddleCenter, BackColor = SystemColors.Control };
			Controls.Add(Table);
			Controls.Add(Footer);
			Controls.Add(Caption);
		}

		public BorderStyles BorderStyle { get; set; }
		public object MenuManager { get; set; }
		public BaseViewCollection ViewCollection { get; } = new BaseViewCollection();
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				(mainView as GridView)?.SetDataSource(value);
			}
		}

		public BaseView MainView
		{
			get { return mainView; }
			set
			{
				if (mainView == value)
					return;
				(mainView as GridView)?.Detach();
				mainView = value;
				if (value != null)
				{
					value.GridControl = this;
					if (!ViewCollection.Contains(value))
						ViewCollection.Add(value);
				}
				(value as GridView)?.Attach(this);
			}
		}

		public void RefreshDataSource() { (mainView as GridView)?.RefreshData(); }

		public void BeginInit() { }
		public void EndInit() { (mainView as GridView)?.RefreshData(); }
	}

	public class BaseViewCollection : List<BaseView>
	{
		public void AddRange(BaseView[] views)
		{
			base.AddRange(views);
		}
	}

	/// <summary>A summary over a column (total footer) or over the rows of each group.</summary>
	public class GridSummaryItem
	{
		string displayFormat = "";

		public GridSummaryItem() { }
		public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
		{
			SummaryType = summaryType;
			FieldName = fieldName;
			DisplayFormat = displayFormat;
		}

		public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
		public string FieldName { get; set; } = "";
		public string DisplayFormat { get { return displayFormat; } set { displayFormat = value ?? ""; } }
		public IFormatProvider Format { get; set; }
		/// <summary>Formats a computed summary value.</summary>
		internal string GetDisplayText(object value)
		{
			if (value == null)
				return "";
			string format = DisplayFormat.Length == 0 ? "{0}" : DisplayFormat.Contains("{") ? DisplayFormat : DisplayFormat + "{0}";
			try
			{
				return string.Format(Format, format, value);
			}
			catch (FormatException)
			{
				return value.ToString();
			}
		}
	}

	public class GridColumnSummaryItem : GridSummaryItem
	{
		public GridColumnSummaryItem() { }
		public GridColumnSummaryItem(SummaryItemType summaryType) { SummaryType = summaryType; }
		public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
	}

	public class GridGroupSummaryItem : GridSummaryItem
	{
		public GridGroupSummaryItem() { }
		public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
	}

	public class GridSummaryItemCollection : List<GridSummaryItem>
	{
		internal event EventHandler Changed;

		public new void Add(GridSummaryItem item) { base.Add(item); Changed?.Invoke(this, EventArgs.Empty); }
		public void AddRange(GridSummaryItem[] items) { base.AddRange(items); Changed?.Invoke(this, EventArgs.Empty); }
		public new void Clear() { base.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
	}

	public class GridGroupSummaryItemCollection : GridSummaryItemCollection
	{
	}

	public class GridColumnSummaryItemCollection : GridSummaryItemCollection
	{
	}

	/// <summary>The table a GridControl draws its view in: rows come from the view on demand.</summary>
	internal class GridTable : DataGridView
	{
		public GridTable()
		{
			VirtualMode = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			AllowUserToOrderColumns = true;
			RowHeadersVisible = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			EditMode = DataGridViewEditMode.EditProgrammatically;
			BackgroundColor = SystemColors.Window;
			BorderStyle = BorderStyle.None;
			AutoGenerateColumns = false;
			ShowCellToolTips = false;
			DoubleBuffered = true;
			// its own, so that the window making one later (for an editor's list, say) does not rebind the table and move its current row
			BindingContext = new BindingContext();
			VerticalScrollBar.VisibleChanged += (s, e) => RoomChanged?.Invoke(this, e);
		}

		/// <summary>The width the columns have: the client's, less the row headers and a vertical scroll bar.</summary>
		internal int RoomWidth { get { return ClientSize.Width - (RowHeadersVisible ? RowHeadersWidth : 0) - (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 0); } }

		internal event EventHandler RoomChanged;

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			RoomChanged?.Invoke(this, e);
		}

		// the view edits cells in editors of its own: the table itself edits none (Mono starts an edit on a
		// click of the current cell whose value just changed)
		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			e.Cancel = true;
			base.OnCellBeginEdit(e);
		}

		// Mono's table selects the row under the mouse for any button: a right click on a selected row keeps the selection
		protected override void OnMouseDown(MouseEventArgs e)
		{
			HitTestInfo hit = HitTest(e.X, e.Y);
			if (e.Button != MouseButtons.Right || hit.RowIndex < 0 || !Rows[hit.RowIndex].Selected)
				base.OnMouseDown(e);
		}

		internal bool Rebinding;
		internal event EventHandler Rebound;

		// A form's first binding context, made when a control first asks for it (the first document shown), rebinds
		// the table, which clears its current cell and selection: the view ignores that and puts them back.
		protected override void OnBindingContextChanged(EventArgs e)
		{
			Rebinding = true;
			try
			{
				base.OnBindingContextChanged(e);
			}
			finally
			{
				Rebinding = false;
			}
			Rebound?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>The footer under the table with the total summaries of the columns.</summary>
	internal class GridFooter : Control
	{
		public GridView View;

		public GridFooter() { DoubleBuffered = true; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			View?.PaintFooter(e.Graphics, ClientRectangle, Font);
		}
	}
}
