// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	/// <summary>
	/// The DevExpress class also passes the handle of the row that had the focus before, in
	/// PrevFocusedRowHandle; this stub carries only the new handle.
	/// </summary>
	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int focusedRowHandle) { FocusedRowHandle = focusedRowHandle; }

		public int FocusedRowHandle { get; }
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
		{
			RowHandle = rowHandle;
			Column = column;
			Value = value;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object Value { get; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public class CustomColumnDisplayTextEventArgs : EventArgs
	{
		public CustomColumnDisplayTextEventArgs(int rowHandle, GridColumn column, object value, string displayText)
		{
			RowHandle = rowHandle;
			Column = column;
			Value = value;
			DisplayText = displayText;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object Value { get; }
		public string DisplayText { get; set; }
	}

	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

	/// <summary>
	/// In DevExpress this event also passes Graphics, Bounds and Handled, so a handler can paint
	/// the cell itself; here a handler can only change DisplayText or the returned Appearance.
	/// </summary>
	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, string displayText, AppearanceObject appearance)
		{
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
			DisplayText = displayText;
			Appearance = appearance;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object CellValue { get; }
		public string DisplayText { get; set; }
		public AppearanceObject Appearance { get; }
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	public class RowObjectCustomDrawEventArgs : EventArgs
	{
		public RowObjectCustomDrawEventArgs(object info) { Info = info; }

		public object Info { get; }
	}

	public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

	public class CustomColumnSortEventArgs : EventArgs
	{
		public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, object rowObject1, object rowObject2)
		{
			Column = column;
			Value1 = value1;
			Value2 = value2;
			RowObject1 = rowObject1;
			RowObject2 = rowObject2;
		}

		public GridColumn Column { get; }
		public object Value1 { get; }
		public object Value2 { get; }
		public object RowObject1 { get; }
		public object RowObject2 { get; }
		public int Result { get; set; }
		public bool Handled { get; set; }
	}

	public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

	public class ValidateRowEventArgs : EventArgs
	{
		public ValidateRowEventArgs(int rowHandle, object row)
		{
			RowHandle = rowHandle;
			Row = row;
		}

		public int RowHandle { get; }
		public object Row { get; }
		public bool Valid { get; set; } = true;
		public string ErrorText { get; set; } = "";
	}

	public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
	/// <summary>
	/// The DevExpress class also passes the grid's own menu in Menu and the hit information in
	/// HitInfo; this stub gives a handler only the menu type, the point and Allow.
	/// </summary>
	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(GridMenuType menuType, Point point)
		{
			MenuType = menuType;
			Point = point;
		}

		public GridMenuType MenuType { get; }
		public Point Point { get; }
		public bool Allow { get; set; } = true;
	}

	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	public class RowClickEventArgs : MouseEventArgs
	{
		public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }

		public int RowHandle { get; }
	}

	public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

	public class CustomRowCellEditEventArgs : EventArgs
	{
		public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
		{
			RowHandle = rowHandle;
			Column = column;
			RepositoryItem = repositoryItem;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public RepositoryItem RepositoryItem { get; set; }
	}

	public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

	public class InitNewRowEventArgs : EventArgs
	{
		public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }

		public int RowHandle { get; }
	}

	public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridHitInfo
	{
		public Point HitPoint { get; set; }
		public int RowHandle { get; set; }
		public GridColumn Column { get; set; }
		public bool InRow { get; set; }
		public bool InColumnPanel { get; set; }
	}

	public class GridGroupRowInfo
	{
		public int RowHandle { get; set; }
		public GridColumn Column { get; set; }
		public string GroupText { get; set; }
	}
}

// Namespaces that Velratec's files name in a using without needing a type of them.
namespace DevExpress.XtraGrid.Menu { internal class MenuMarker { } }
namespace DevExpress.XtraGrid.Scrolling { internal class ScrollingMarker { } }
namespace DevExpress.XtraGrid.Selection { internal class SelectionMarker { } }
namespace DevExpress.XtraGrid.Localization { internal class LocalizationMarker { } }
namespace DevExpress.XtraGrid.Views.Card { internal class CardMarker { } }
namespace DevExpress.XtraGrid.Views.Layout { internal class LayoutMarker { } }
namespace DevExpress.XtraGrid.Views.Layout.Events { internal class LayoutEventsMarker { } }
namespace DevExpress.XtraGrid.Views.Layout.ViewInfo { internal class LayoutViewInfoMarker { } }
namespace DevExpress.XtraGrid.Views.Base.ViewInfo { internal class BaseViewInfoMarker { } }
namespace DevExpress.XtraGrid.Views.BandedGrid { internal class BandedGridMarker { } }
namespace DevExpress.XtraGrid.Views.Tile { internal class TileMarker { } }
