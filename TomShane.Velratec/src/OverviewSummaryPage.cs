/*
 * Shows overview figures in a read-only grid and, beside it, a bar chart of the summed distance of
 * activities grouped by a chosen property. SetData stores the activity list and fills the grid.
 * The chart is rebuilt from the stored list on every SetData and every change of Breakdown. The
 * lookup editor and the Breakdown property feed each other: picking a value sets Breakdown, which
 * writes the editor only when the value differs and then redraws the chart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	// the summary of the overview: its figures in a list, and the distance of its activities broken down by a property
	internal class OverviewSummaryPage : BasePage
	{
		/// <summary>
		/// Starts empty, so UpdateChart can run before SetData and draw an empty series.
		/// </summary>
		private List<Activity> source = new List<Activity>();
		private OverviewSummaryBreakdown breakdown = OverviewSummaryBreakdown.Category;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl grdSummary;
		private DevExpress.XtraGrid.Views.Grid.GridView grvSummary;
		private GridColumn colCategory;
		private GridColumn colQuantity;
		private GridColumn colValue;
		private PanelControl pnlBreakdown;
		private LookUpEdit txtBreakdown;
		private ChartControl chtBreakdown;

		public OverviewSummaryPage()
		{
			InitializeComponent();
		}

		public ChartControl Chart
		{
			get { return chtBreakdown; }
		}

		public LookUpEdit BreakdownEdit
		{
			get { return txtBreakdown; }
		}

		public OverviewSummaryBreakdown Breakdown
		{
			get { return breakdown; }
			set
			{
				breakdown = value;
				// Comparing first stops the editor from being written again when the change came
				// from the editor itself.
				if (!Equals(txtBreakdown.EditValue, value))
					txtBreakdown.EditValue = value;
				UpdateChart();
			}
		}

		public bool BreakdownVisible
		{
			get { return pnlBreakdown.Visible; }
			set { pnlBreakdown.Visible = value; }
		}

		protected override void OnLocalizeStrings()
		{
			Strings = new Localization("OverviewSummaryPage");
			base.OnLocalizeStrings();
			colCategory.Caption = Strings["Column.Category"];
			colQuantity.Caption = Strings["Column.Quantity"];
			colValue.Caption = Strings["Column.Value"];
		}

		protected override void OnSetupEditors()
		{
			Helpers.SetupLookupEdit(ref txtBreakdown, typeof(OverviewSummaryBreakdown));
			txtBreakdown.EditValue = breakdown;
		}

		public void SetData(List<Activity> source, List<OverviewSummaryData> data)
		{
			this.source = source;
			// Each row is turned into display strings, so the grid shows and sorts text, not
			// numbers.
			grdSummary.DataSource = data.Select(x => new
			{
				Category = x.Category.ToLookupValue(),
				Quantity = x.Argument.ToLookupValue(),
				Value = FormatValue(x)
			}).ToList();
			UpdateChart();
		}

		// each quantity is formatted by the formatter its ValueFormatter attribute names
		private static string FormatValue(OverviewSummaryData data)
		{
			// Stays null when the attribute lookup fails, which makes the return fall back to the
			// N0 format.
			IFormatProvider formatter = null;
			try
			{
				// GetField gives null for a value with no named field, and the call on that null
				// result lands in the empty catch below.
				var attribute = typeof(OverviewSummaryQuantity).GetField(data.Argument.ToString()).GetCustomAttribute<ValueFormatterAttribute>();
				if (attribute != null)
					formatter = attribute.Formatter;
			}
			catch (Exception)
			{
			}
			// With no formatter, a value of 12345.6 shows as 12,346 under an English culture.
			return formatter != null ? string.Format(formatter, "{0}", data.Value) : data.Value.ToString("N0");
		}

		private string GetBreakdownKey(Activity activity)
		{
			switch (breakdown)
			{
				// Activities without a region take the label of the category None, so they form
				// one group.
				case OverviewSummaryBreakdown.Region: return activity.Region != null ? activity.Region.Name : ActivityCategory.None.ToLookupValue();
				case OverviewSummaryBreakdown.Event: return activity.Event.ToLookupValue();
				case OverviewSummaryBreakdown.Feeling: return activity.Feeling.ToLookupValue();
				case OverviewSummaryBreakdown.Conditions: return activity.Conditions.ToLookupValue();
				case OverviewSummaryBreakdown.Intensity: return activity.IntensityRating.ToLookupValue();
				// Category is both the field's starting value and the fallback for any value not
				// listed above.
				default: return activity.Category.ToLookupValue();
			}
		}

		private void UpdateChart()
		{
			// The old series is removed first, so each call leaves exactly one series on the
			// chart.
			chtBreakdown.Series.Clear();
			var series = new Series { ArgumentDataMember = "Name" };
			series.ValueDataMembers.Add("Value");
			series.ChangeView(ViewType.Bar);
			// Groups by the current breakdown key, sums DistanceInUnits for each group and sorts
			// the groups by name. For example, activities keyed A with 10 and 15 and one keyed B
			// with 5 give the bars A 25 and B 5.
			series.DataSource = source.GroupBy(GetBreakdownKey).Select(x => new { Name = x.Key, Value = x.Sum(y => y.DistanceInUnits) }).OrderBy(x => x.Name).ToList();
			chtBreakdown.Series.Add(series);
		}

		private void txtBreakdown_EditValueChanged(object sender, EventArgs e)
		{
			// The type check skips null or any other value the editor holds while it is empty.
			if (txtBreakdown.EditValue is OverviewSummaryBreakdown)
				Breakdown = (OverviewSummaryBreakdown)txtBreakdown.EditValue;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.grdSummary = new DevExpress.XtraGrid.GridControl();
			this.grvSummary = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colCategory = new GridColumn();
			this.colQuantity = new GridColumn();
			this.colValue = new GridColumn();
			this.pnlBreakdown = new DevExpress.XtraEditors.PanelControl();
			this.txtBreakdown = new DevExpress.XtraEditors.LookUpEdit();
			this.chtBreakdown = new DevExpress.XtraCharts.ChartControl();
			((System.ComponentModel.ISupportInitialize)(this.grdSummary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grvSummary)).BeginInit();
			this.pnlBreakdown.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chtBreakdown)).BeginInit();
			this.SuspendLayout();
			// 
			// grdSummary
			// 
			this.grdSummary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdSummary.MainView = this.grvSummary;
			this.grdSummary.Name = "grdSummary";
			this.grdSummary.TabIndex = 0;
			this.grdSummary.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.grvSummary });
			// 
			// grvSummary
			// 
			this.grvSummary.Columns.AddRange(new GridColumn[] { this.colCategory, this.colQuantity, this.colValue });
			this.grvSummary.GridControl = this.grdSummary;
			this.grvSummary.Name = "grvSummary";
			this.grvSummary.OptionsBehavior.Editable = false;
			this.grvSummary.OptionsView.ShowGroupPanel = false;
			this.grvSummary.OptionsView.ShowIndicator = false;
			// 
			// colCategory
			// 
			this.colCategory.FieldName = "Category";
			this.colCategory.Name = "colCategory";
			this.colCategory.Visible = true;
			this.colCategory.VisibleIndex = 0;
			// 
			// colQuantity
			// 
			this.colQuantity.FieldName = "Quantity";
			this.colQuantity.Name = "colQuantity";
			this.colQuantity.Visible = true;
			this.colQuantity.VisibleIndex = 1;
			this.colQuantity.Width = 160;
			// 
			// colValue
			// 
			this.colValue.FieldName = "Value";
			this.colValue.Name = "colValue";
			this.colValue.Visible = true;
			this.colValue.VisibleIndex = 2;
			this.colValue.Width = 120;
			// 
			// pnlBreakdown
			// 
			this.pnlBreakdown.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlBreakdown.Controls.Add(this.chtBreakdown);
			this.pnlBreakdown.Controls.Add(this.txtBreakdown);
			this.pnlBreakdown.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlBreakdown.Name = "pnlBreakdown";
			this.pnlBreakdown.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.pnlBreakdown.Size = new System.Drawing.Size(360, 400);
			this.pnlBreakdown.TabIndex = 1;
			// 
			// txtBreakdown
			// 
			this.txtBreakdown.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtBreakdown.Name = "txtBreakdown";
			this.txtBreakdown.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
			this.txtBreakdown.Size = new System.Drawing.Size(352, 20);
			this.txtBreakdown.TabIndex = 0;
			this.txtBreakdown.EditValueChanged += new System.EventHandler(this.txtBreakdown_EditValueChanged);
			// 
			// chtBreakdown
			// 
			this.chtBreakdown.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chtBreakdown.Legend.Visible = false;
			this.chtBreakdown.Name = "chtBreakdown";
			this.chtBreakdown.TabIndex = 1;
			// 
			// OverviewSummaryPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grdSummary);
			this.Controls.Add(this.pnlBreakdown);
			this.Name = "OverviewSummaryPage";
			this.Size = new System.Drawing.Size(794, 400);
			((System.ComponentModel.ISupportInitialize)(this.grdSummary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grvSummary)).EndInit();
			this.pnlBreakdown.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chtBreakdown)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
