/*
 * Shows one activity's track statistics as read-only label pairs: point count, split count, and
 * the average, minimum and maximum interval in whole seconds. Captions come from localized strings
 * and values from the stored activity.
 */
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	internal class ActivityTrackPage : BasePage
	{
		private Activity activity;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl lblTrackPoints;
		private DevExpress.XtraEditors.LabelControl txtTrackPoints;
		private DevExpress.XtraEditors.LabelControl lblIntervalAvg;
		private DevExpress.XtraEditors.LabelControl txtIntervalAvg;
		private DevExpress.XtraEditors.LabelControl lblIntervalMin;
		private DevExpress.XtraEditors.LabelControl txtIntervalMin;
		private DevExpress.XtraEditors.LabelControl lblIntervalMax;
		private DevExpress.XtraEditors.LabelControl txtIntervalMax;
		private GroupLine sepLine1;
		private DevExpress.XtraEditors.LabelControl lblSplits;
		private DevExpress.XtraEditors.LabelControl txtSplits;

		public ActivityTrackPage(Activity activity)
		{
			InitializeComponent();
			this.activity = activity;
		}

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();

			lblTrackPoints.Text = Strings["Label.TrackPoints", ":"];
			lblSplits.Text = Strings["Label.Splits", ":"];
			lblIntervalAvg.Text = Strings["Label.IntervalAverage", ":"];
			lblIntervalMax.Text = Strings["Label.IntervalMaximum", ":"];
			lblIntervalMin.Text = Strings["Label.IntervalMinimum", ":"];
		}

		protected override void OnSetupEditors()
		{
			// With null or empty track points, the placeholder texts "0" and "0 s" set in
			// InitializeComponent stay visible.
			if (activity.TrackPoints != null && activity.TrackPoints.Count > 0)
			{
				txtTrackPoints.Text = activity.PointCount.ToString();
				txtSplits.Text = activity.SplitCount.ToString();
				// The int cast truncates fractional seconds, so 90.9 seconds shows as "90 s".
				txtIntervalAvg.Text = string.Format("{0} s", (int)activity.AverageInterval.TotalSeconds);
				txtIntervalMin.Text = string.Format("{0} s", (int)activity.MinimumInterval.TotalSeconds);
				txtIntervalMax.Text = string.Format("{0} s", (int)activity.MaximumInterval.TotalSeconds);
			}
		}
	
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from a finalizer.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Captions sit at x=16 and values at x=160, in rows 24 px apart, with the separator at
		/// y=56 between the splits and interval rows.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTrackPoints = new DevExpress.XtraEditors.LabelControl();
			this.txtTrackPoints = new DevExpress.XtraEditors.LabelControl();
			this.lblIntervalAvg = new DevExpress.XtraEditors.LabelControl();
			this.txtIntervalAvg = new DevExpress.XtraEditors.LabelControl();
			this.lblIntervalMin = new DevExpress.XtraEditors.LabelControl();
			this.txtIntervalMin = new DevExpress.XtraEditors.LabelControl();
			this.lblIntervalMax = new DevExpress.XtraEditors.LabelControl();
			this.txtIntervalMax = new DevExpress.XtraEditors.LabelControl();
			this.sepLine1 = new GroupLine();
			this.lblSplits = new DevExpress.XtraEditors.LabelControl();
			this.txtSplits = new DevExpress.XtraEditors.LabelControl();
			this.SuspendLayout();
			// 
			// lblTrackPoints
			// 
			this.lblTrackPoints.AutoEllipsis = true;
			this.lblTrackPoints.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblTrackPoints.Location = new System.Drawing.Point(16, 16);
			this.lblTrackPoints.Name = "lblTrackPoints";
			this.lblTrackPoints.Size = new System.Drawing.Size(128, 13);
			this.lblTrackPoints.TabIndex = 1;
			this.lblTrackPoints.Text = "-";
			// 
			// txtTrackPoints
			// 
			this.txtTrackPoints.AutoEllipsis = true;
			this.txtTrackPoints.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.txtTrackPoints.Location = new System.Drawing.Point(160, 16);
			this.txtTrackPoints.Name = "txtTrackPoints";
			this.txtTrackPoints.Size = new System.Drawing.Size(64, 13);
			this.txtTrackPoints.TabIndex = 1;
			this.txtTrackPoints.Text = "0";
			// 
			// lblIntervalAvg
			// 
			this.lblIntervalAvg.AutoEllipsis = true;
			this.lblIntervalAvg.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblIntervalAvg.Location = new System.Drawing.Point(16, 80);
			this.lblIntervalAvg.Name = "lblIntervalAvg";
			this.lblIntervalAvg.Size = new System.Drawing.Size(128, 13);
			this.lblIntervalAvg.TabIndex = 1;
			this.lblIntervalAvg.Text = "-";
			// 
			// txtIntervalAvg
			// 
			this.txtIntervalAvg.AutoEllipsis = true;
			this.txtIntervalAvg.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.txtIntervalAvg.Location = new System.Drawing.Point(160, 80);
			this.txtIntervalAvg.Name = "txtIntervalAvg";
			this.txtIntervalAvg.Size = new System.Drawing.Size(64, 13);
			this.txtIntervalAvg.TabIndex = 1;
			this.txtIntervalAvg.Text = "0 s";
			// 
			// lblIntervalMin
			// 
			this.lblIntervalMin.AutoEllipsis = true;
			this.lblIntervalMin.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblIntervalMin.Location = new System.Drawing.Point(16, 104);
			this.lblIntervalMin.Name = "lblIntervalMin";
			this.lblIntervalMin.Size = new System.Drawing.Size(128, 13);
			this.lblIntervalMin.TabIndex = 1;
			this.lblIntervalMin.Text = "-";
			// 
			// txtIntervalMin
			// 
			this.txtIntervalMin.AutoEllipsis = true;
			this.txtIntervalMin.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.txtIntervalMin.Location = new System.Drawing.Point(160, 104);
			this.txtIntervalMin.Name = "txtIntervalMin";
			this.txtIntervalMin.Size = new System.Drawing.Size(64, 13);
			this.txtIntervalMin.TabIndex = 1;
			this.txtIntervalMin.Text = "0 s";
			// 
			// lblIntervalMax
			// 
			this.lblIntervalMax.AutoEllipsis = true;
			this.lblIntervalMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblIntervalMax.Location = new System.Drawing.Point(16, 128);
			this.lblIntervalMax.Name = "lblIntervalMax";
			this.lblIntervalMax.Size = new System.Drawing.Size(128, 13);
			this.lblIntervalMax.TabIndex = 1;
			this.lblIntervalMax.Text = "-";
			// 
			// txtIntervalMax
			// 
			this.txtIntervalMax.AutoEllipsis = true;
			this.txtIntervalMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.txtIntervalMax.Location = new System.Drawing.Point(160, 128);
			this.txtIntervalMax.Name = "txtIntervalMax";
			this.txtIntervalMax.Size = new System.Drawing.Size(64, 13);
			this.txtIntervalMax.TabIndex = 1;
			this.txtIntervalMax.Text = "0 s";
			// 
			// sepLine1
			// 
			this.sepLine1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right);
			this.sepLine1.Location = new System.Drawing.Point(8, 56);
			this.sepLine1.Name = "sepLine1";
			this.sepLine1.Size = new System.Drawing.Size(360, 20);
			this.sepLine1.TabIndex = 2;
			// 
			// lblSplits
			// 
			this.lblSplits.AutoEllipsis = true;
			this.lblSplits.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblSplits.Location = new System.Drawing.Point(16, 40);
			this.lblSplits.Name = "lblSplits";
			this.lblSplits.Size = new System.Drawing.Size(128, 13);
			this.lblSplits.TabIndex = 1;
			this.lblSplits.Text = "-";
			// 
			// txtSplits
			// 
			this.txtSplits.AutoEllipsis = true;
			this.txtSplits.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.txtSplits.Location = new System.Drawing.Point(160, 40);
			this.txtSplits.Name = "txtSplits";
			this.txtSplits.Size = new System.Drawing.Size(64, 13);
			this.txtSplits.TabIndex = 1;
			this.txtSplits.Text = "0";
			// 
			// ActivityTrackPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.sepLine1);
			this.Controls.Add(this.txtIntervalMax);
			this.Controls.Add(this.txtIntervalMin);
			this.Controls.Add(this.lblIntervalMax);
			this.Controls.Add(this.txtIntervalAvg);
			this.Controls.Add(this.lblIntervalMin);
			this.Controls.Add(this.txtSplits);
			this.Controls.Add(this.txtTrackPoints);
			this.Controls.Add(this.lblIntervalAvg);
			this.Controls.Add(this.lblSplits);
			this.Controls.Add(this.lblTrackPoints);
			this.Name = "ActivityTrackPage";
			this.Size = new System.Drawing.Size(376, 376);
			this.ResumeLayout(false);

		}
	}
}
