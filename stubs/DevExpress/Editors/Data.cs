// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.ComponentModel;

namespace DevExpress.Data
{
	public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
	public enum ColumnSortOrder { None, Ascending, Descending }
	public enum CustomSummaryProcess { Start, Calculate, Finalize }

	/// <summary>One step of a custom summary: Start, Calculate for each row, Finalize.</summary>
	public class CustomSummaryEventArgs : EventArgs
	{
		public CustomSummaryEventArgs() { }

		public CustomSummaryEventArgs(int rowHandle, CustomSummaryProcess process, object item, object fieldValue, object totalValue, bool isTotalSummary)
		{
			RowHandle = rowHandle;
			SummaryProcess = process;
			Item = item;
			FieldValue = fieldValue;
			TotalValue = totalValue;
			IsTotalSummary = isTotalSummary;
		}

		/// <summary>
		/// Every property here can be set in this stub, while in the library the handle, process,
		/// item, field value and total flag are read-only.
		/// </summary>
		public int RowHandle { get; set; }
		public CustomSummaryProcess SummaryProcess { get; set; }
		public object Item { get; set; }
		public object FieldValue { get; set; }
		public object TotalValue { get; set; }
		public bool IsTotalSummary { get; set; }
	}

	public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

	public class SelectionChangedEventArgs : EventArgs
	{
		public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, int.MinValue) { }
		public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
		public CollectionChangeAction Action { get; }
		public int ControllerRow { get; }
	}

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
