/*
 * Shows activities read-only in a grid, one row each. The caller sets DataSource; columns are
 * bound by property name, the figures through their InUnits properties with formatters set in
 * OnSetupEditors, and the newest activities come first.
 */
using DevExpress.XtraGrid.Columns;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	// a list of activities with their main figures in the units of the options
	internal class ActivityListPage : BasePage
	{
		private System.ComponentModel.IContainer components;
		private GridControlEx grdData;
		private GridViewEx grvData;
		private GridColumn colName;
		private GridColumn colDate;
		private GridColumn colCategory;
		private GridColumn colRegion;
		private GridColumn colDistance;
		private GridColumn colTotalTime;
		private GridColumn colAverageSpeed;
		private GridColumn colElevationGain;
		private GridColumn colEnergyBurned;
		private GridColumn colAverageHeartRate;

		public ActivityListPage()
		{
			InitializeComponent();
		}

		public GridViewEx GridView
		{
			get { return grvData; }
		}

		public object DataSource
		{
			get { return grdData.DataSource; }
			set { grdData.DataSource = value; }
		}

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			colName.Caption = Global.Fields["Activity.Name"];
			colDate.Caption = Global.Fields["Activity.Date"];
			colCategory.Caption = Global.Fields["Activity.Category"];
			colRegion.Caption = Global.Fields["Activity.Region"];
			colDistance.Caption = Global.Fields["Activity.Distance"];
			colTotalTime.Caption = Global.Fields["Activity.TotalTime"];
			colAverageSpeed.Caption = Global.Fields["Activity.AverageSpeed"];
			colElevationGain.Caption = Global.Fields["Activity.ElevationGain"];
			colEnergyBurned.Caption = Global.Fields["Activity.EnergyBurned"];
			colAverageHeartRate.Caption = Global.Fields["Activity.AverageHeartRate"];
		}

		protected override void OnSetupEditors()
		{
			// The formatters turn the InUnits values into display text.
			colDistance.DisplayFormat.Format = new DistanceFormatter(false);
			colTotalTime.DisplayFormat.Format = new TimeFormatter();
			colAverageSpeed.DisplayFormat.Format = new SpeedFormatter(false);
			colElevationGain.DisplayFormat.Format = new ElevationFormatter(false);
			colEnergyBurned.DisplayFormat.Format = new EnergyFormatter(false);
			colAverageHeartRate.DisplayFormat.Format = new HeartRateFormatter(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Column i takes field i, so the fields array must follow the AddRange order; dots are
		/// dropped from names, so Region.Name makes colRegionName.
		/// </summary>
		private void InitializeComponent()
		{
			this.grdData = new GridControlEx();
			this.grvData = new GridViewEx();
			this.colName = new GridColumn();
			this.colDate = new GridColumn();
			this.colCategory = new GridColumn();
			this.colRegion = new GridColumn();
			this.colDistance = new GridColumn();
			this.colTotalTime = new GridColumn();
			this.colAverageSpeed = new GridColumn();
			this.colElevationGain = new GridColumn();
			this.colEnergyBurned = new GridColumn();
			this.colAverageHeartRate = new GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grvData)).BeginInit();
			this.SuspendLayout();
			// 
			// grdData
			// 
			this.grdData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdData.MainView = this.grvData;
			this.grdData.Name = "grdData";
			this.grdData.TabIndex = 0;
			this.grdData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.grvData });
			// 
			// grvData
			// 
			this.grvData.Columns.AddRange(new GridColumn[] {
				this.colName, this.colDate, this.colCategory, this.colRegion, this.colDistance, this.colTotalTime,
				this.colAverageSpeed, this.colElevationGain, this.colEnergyBurned, this.colAverageHeartRate });
			this.grvData.GridControl = this.grdData;
			this.grvData.Name = "grvData";
			this.grvData.OptionsBehavior.Editable = false;
			this.grvData.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.grvData.OptionsView.ShowGroupPanel = false;
			this.grvData.OptionsView.ShowIndicator = false;
			string[] fields = { "Name", "Date", "Category", "Region.Name", "DistanceInUnits", "TotalTime",
				"AverageSpeedInUnits", "ElevationGainInUnits", "EnergyBurnedInUnits", "AverageHeartRateInUnits" };
			for (int i = 0; i < fields.Length; i++)
			{
				this.grvData.Columns[i].FieldName = fields[i];
				this.grvData.Columns[i].Name = "col" + fields[i].Replace(".", "");
				this.grvData.Columns[i].Visible = true;
				this.grvData.Columns[i].VisibleIndex = i;
			}
			this.colDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colDate.DisplayFormat.FormatString = "g";
			this.colDate.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
			// 
			// ActivityListPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grdData);
			this.Name = "ActivityListPage";
			this.Size = new System.Drawing.Size(640, 400);
			((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grvData)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
