// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
	/// <summary>
	/// Imitates the DevExpress vertical grid over a read-only, virtual-mode DataGridView. The first
	/// column holds the row headers, and each record becomes one further column. Each visible row,
	/// and the children of expanded rows, becomes one table row. UpdateTable rebuilds the table
	/// whenever rows, data or widths change.
	/// </summary>
	public enum PropertySort { NoSort, Alphabetical, Categorized, CategorizedAlphabetical }
	public enum ShowButtonModeEnum { ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

	public class VGridOptionsBehavior
	{
		public bool Editable { get; set; } = true;
		public bool ResizeRowHeaders { get; set; } = true;
		public bool UseDefaultEditorsCollection { get; set; } = true;
		public PropertySort PropertySort { get; set; }
	}

	public class VGridOptionsView
	{
		public int MinRowAutoHeight { get; set; }
		public int MaxRowAutoHeight { get; set; }
	}

	public class VGridAppearanceCollection
	{
		public AppearanceObject RecordValue { get; } = new AppearanceObject();
	}

	/// <summary>Shows records as columns and the rows' fields of them as rows, under category rows.</summary>
	public class VGridControl : UserControl, ISupportInitialize
	{
		readonly DataGridView table;
		readonly List<BaseRow> shown = new List<BaseRow>();
		object dataSource;
		protected readonly List<object> Records = new List<object>();
		int recordWidth = 100, rowHeaderWidth = 100;

		public VGridControl()
		{
			Rows = new VGridRows(null) { Grid = this };
			// The table stays read-only whatever OptionsBehavior.Editable says, whereas the
			// DevExpress grid lets users edit cells unless told otherwise.
			table = new DataGridView
			{
				Dock = DockStyle.Fill,
				VirtualMode = true,
				ReadOnly = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				AllowUserToResizeRows = false,
				RowHeadersVisible = false,
				ColumnHeadersVisible = false,
				SelectionMode = DataGridViewSelectionMode.CellSelect,
				BackgroundColor = SystemColors.Window,
				BorderStyle = System.Windows.Forms.BorderStyle.None,
			};
			table.DefaultCellStyle.SelectionBackColor = SystemColors.Window;
			table.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
			table.CellValueNeeded += Table_CellValueNeeded;
			table.CellFormatting += Table_CellFormatting;
			table.Resize += (s, e) => FitRecord();
			Controls.Add(table);
		}

		// a property grid's one record and the row headers share its width in the parts of their widths
		void FitRecord()
		{
			if (!(this is PropertyGridControl) || table.ColumnCount != 2)
				return;
			int room = table.ClientSize.Width - (table.Controls.OfType<VScrollBar>().Any(b => b.Visible) ? SystemInformation.VerticalScrollBarWidth : 0);
			table.Columns[0].Width = Math.Max(5, room * rowHeaderWidth / (rowHeaderWidth + recordWidth));
			table.Columns[1].Width = Math.Max(5, room - table.Columns[0].Width);
		}

		public VGridRows Rows { get; }
		public BorderStyles BorderStyle { get; set; }
		public string LayoutVersion { get; set; } = "";
		public ShowButtonModeEnum ShowButtonMode { get; set; }
		public VGridOptionsBehavior OptionsBehavior { get; } = new VGridOptionsBehavior();
		public VGridOptionsView OptionsView { get; } = new VGridOptionsView();
		public VGridAppearanceCollection Appearance { get; } = new VGridAppearanceCollection();
		public int RecordWidth { get { return recordWidth; } set { recordWidth = value; UpdateTable(); } }
		public int RowHeaderWidth { get { return rowHeaderWidth; } set { rowHeaderWidth = value; UpdateTable(); } }

		public event CustomDrawRowValueCellEventHandler CustomDrawRowValueCell;
		public event CustomDrawRowHeaderCellEventHandler CustomDrawRowHeaderCell;

		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				RefreshDataSource();
			}
		}

		public void RefreshDataSource()
		{
			Records.Clear();
			object source = dataSource is IListSource ls ? ls.GetList() : dataSource;
			if (source is IEnumerable e)
				foreach (object item in e)
					Records.Add(item);
			UpdateTable();
		}

		public override void Refresh()
		{
			UpdateTable();
			base.Refresh();
		}

		/// <summary>
		/// BeginInit does nothing here and EndInit only rebuilds the table, while DevExpress holds
		/// back updates between the two calls.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { UpdateTable(); }

		/// <summary>Writes the rows' heights and the widths of the headers and records.</summary>
		public void SaveLayoutToStream(Stream stream)
		{
			// Only the layout version and the two widths are written, so row heights, order and
			// visibility are neither saved nor restored, unlike DevExpress, which stores the rows'
			// layout as well.
			var root = new System.Xml.Linq.XElement("VGridLayout", new System.Xml.Linq.XAttribute("Version", LayoutVersion ?? ""),
				new System.Xml.Linq.XAttribute("RowHeaderWidth", RowHeaderWidth), new System.Xml.Linq.XAttribute("RecordWidth", RecordWidth));
			new System.Xml.Linq.XDocument(root).Save(stream);
		}

		public void RestoreLayoutFromStream(Stream stream)
		{
			try
			{
				var root = System.Xml.Linq.XDocument.Load(stream).Root;
				if (root == null || (string)root.Attribute("Version") != (LayoutVersion ?? ""))
					return;
				rowHeaderWidth = (int)root.Attribute("RowHeaderWidth");
				RecordWidth = (int)root.Attribute("RecordWidth");
			}
			catch (System.Xml.XmlException)
			{
			}
		}

		internal void UpdateTable()
		{
			shown.Clear();
			AddShown(Rows.Where(r => r.Fixed == FixedStyle.Top));
			int frozen = shown.Count;
			AddShown(Rows.Where(r => r.Fixed != FixedStyle.Top));
			table.RowCount = 0;
			table.ColumnCount = 1 + Records.Count;
			table.Columns[0].Width = rowHeaderWidth;
			table.Columns[0].Frozen = Records.Count > 0;
			table.Columns[0].DefaultCellStyle.BackColor = SystemColors.Control;
			for (int i = 1; i < table.ColumnCount; i++)
			{
				table.Columns[i].Width = recordWidth;
				table.Columns[i].DefaultCellStyle.Alignment = Appearance.RecordValue.TextOptions.HAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
			}
			table.Columns[0].AutoSizeMode = Records.Count == 0 ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
			table.RowCount = shown.Count;
			for (int i = 0; i < shown.Count; i++)
			{
				if (shown[i].Height > 0)
					table.Rows[i].Height = Math.Max(shown[i].Height, table.RowTemplate.Height);
				table.Rows[i].Frozen = i < frozen;
				if (shown[i] is CategoryRow)
					table.Rows[i].DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
			}
			FitRecord();
			table.Invalidate();
		}

		void AddShown(IEnumerable<BaseRow> rows)
		{
			foreach (BaseRow row in rows)
			{
				if (!row.Visible)
					continue;
				shown.Add(row);
				if (row.Expanded)
					AddShown(row.ChildRows);
			}
		}

		void Table_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			BaseRow row = e.RowIndex < shown.Count ? shown[e.RowIndex] : null;
			if (row == null)
				return;
			if (e.ColumnIndex == 0)
				e.Value = row.Properties.Caption;
			else if (!(row is CategoryRow) && e.ColumnIndex - 1 < Records.Count)
			{
				object record = Records[e.ColumnIndex - 1];
				object value = GridView.GetValue(record, row.Properties.FieldName);
				// a row without a format shows its value as the property's type converter gives it
				PropertyDescriptor property = row.Properties.Format.IsEmpty ? TypeDescriptor.GetProperties(record).Find(row.Properties.FieldName, false) : null;
				e.Value = property != null ? property.Converter.ConvertToString(value) : GridView.FormatValue(row.Properties.Format, value);
			}
		}

		void Table_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			BaseRow row = e.RowIndex < shown.Count ? shown[e.RowIndex] : null;
			if (row == null)
				return;
			var appearance = new AppearanceObject();
			if (e.ColumnIndex == 0)
				CustomDrawRowHeaderCell?.Invoke(this, new CustomDrawRowHeaderCellEventArgs(appearance));
			else
			{
				if (row.Appearance.TextOptions.HAlignment == HorzAlignment.Far)
					e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				CustomDrawRowValueCell?.Invoke(this, new CustomDrawRowValueCellEventArgs(appearance));
			}
			if (!appearance.ForeColor.IsEmpty)
				e.CellStyle.ForeColor = appearance.ForeColor;
			if (!appearance.BackColor.IsEmpty)
				e.CellStyle.BackColor = appearance.BackColor;
			if (appearance.Font != null)
				e.CellStyle.Font = appearance.Font;
		}
	}

	/// <summary>Shows the values of one object (SelectedObject) in its rows.</summary>
	public class PropertyGridControl : VGridControl
	{
		object selectedObject;

		public object SelectedObject
		{
			get { return selectedObject; }
			set
			{
				selectedObject = value;
				Records.Clear();
				if (value != null)
					Records.Add(value);
				UpdateTable();
			}
		}
	}
}

namespace DevExpress.XtraVerticalGrid.Rows
{
	public enum FixedStyle { None, Top, Bottom }

	public class RowProperties
	{
		public string Caption { get; set; } = "";
		public string FieldName { get; set; } = "";
		public bool ReadOnly { get; set; }
		public FormatInfo Format { get; } = new FormatInfo();
	}

	public class VGridOptionsRow
	{
		public bool AllowFocus { get; set; } = true;
	}

	public abstract class BaseRow : Component
	{
		protected BaseRow()
		{
			ChildRows = new VGridRows(this);
		}

		public string Name { get; set; } = "";
		public RowProperties Properties { get; } = new RowProperties();
		public VGridRows ChildRows { get; }
		public VGridOptionsRow OptionsRow { get; } = new VGridOptionsRow();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public FixedStyle Fixed { get; set; }
		public int Height { get; set; } = -1;
		public bool Visible { get; set; } = true;
		public bool Expanded { get; set; } = true;
	}

	public class EditorRow : BaseRow
	{
		public EditorRow() { }
		public EditorRow(string fieldName) { Properties.FieldName = fieldName; Properties.Caption = fieldName; }
	}

	public class CategoryRow : BaseRow
	{
		public CategoryRow() { }
		public CategoryRow(string caption) { Properties.Caption = caption; }
	}

	public class VGridRows : List<BaseRow>
	{
		readonly BaseRow parent;
		internal VGridControl Grid;

		internal VGridRows(BaseRow parent) { this.parent = parent; }

		/// <summary>Finds a row of this collection or of its rows' children by name.</summary>
		public BaseRow this[string name]
		{
			get
			{
				foreach (BaseRow row in this)
				{
					if (row.Name == name)
						return row;
					BaseRow child = row.ChildRows[name];
					if (child != null)
						return child;
				}
				return null;
			}
		}

		public new void Add(BaseRow row) { base.Add(row); Changed(); }
		public void AddRange(BaseRow[] rows) { base.AddRange(rows); Changed(); }
		public new void Clear() { base.Clear(); Changed(); }

		void Changed() { Grid?.UpdateTable(); }
	}
}

namespace DevExpress.XtraVerticalGrid.Events
{
	public class CustomDrawRowValueCellEventArgs : EventArgs
	{
		public CustomDrawRowValueCellEventArgs(AppearanceObject appearance) { Appearance = appearance; }

		public AppearanceObject Appearance { get; }
	}

	public delegate void CustomDrawRowValueCellEventHandler(object sender, CustomDrawRowValueCellEventArgs e);

	public class CustomDrawRowHeaderCellEventArgs : EventArgs
	{
		public CustomDrawRowHeaderCellEventArgs(AppearanceObject appearance) { Appearance = appearance; }

		public AppearanceObject Appearance { get; }
	}

	public delegate void CustomDrawRowHeaderCellEventHandler(object sender, CustomDrawRowHeaderCellEventArgs e);
}

namespace DevExpress.XtraVerticalGrid.Helpers { internal class HelpersMarker { } }
