/*
 * Shows and edits the summary statistics of one Activity: times, distance, energy, speed,
 * elevation, gradient and temperature, laid out in five captioned groups. The constructor builds
 * the controls and then stores the activity. OnLocalizeStrings replaces the "-" placeholder
 * captions. OnSetupEditors binds every editor and every group lock button to a property of that
 * activity, so it needs the activity field to be set first. Button handlers either compute a speed
 * from the activity's distance and time or copy one time editor into the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	class ActivityPropertiesPage : BasePage
	{
		#region Member Variables ===========================================

		/// <summary>
		/// The model object behind every binding and every button handler on the page. It is set
		/// once in the constructor.
		/// </summary>
		private Activity activity;

		private System.ComponentModel.IContainer components;
		private TimeSpanEdit txtMovingTime;
		private DevExpress.XtraEditors.LabelControl lblTotalTime;
		private TimeSpanEdit txtTotalTime;
		private DevExpress.XtraEditors.LabelControl lblMovingTime;
		private DevExpress.XtraEditors.LabelControl lblDistance;
		private DevExpress.XtraEditors.LabelControl lblEnergy;
		private DevExpress.XtraEditors.LabelControl lblSpeedAverage;
		private DevExpress.XtraEditors.LabelControl lblSpeedMoving;
		private DevExpress.XtraEditors.LabelControl lblSpeedMax;
		private DevExpress.XtraEditors.LabelControl lblElevationMin;
		private DevExpress.XtraEditors.LabelControl lblElevationLoss;
		private DevExpress.XtraEditors.LabelControl lblElevationMax;
		private DevExpress.XtraEditors.LabelControl lblElevationGain;
		private DevExpress.XtraEditors.LabelControl lblAscentAvg;
		private DevExpress.XtraEditors.LabelControl lblDescentAvg;
		private DevExpress.XtraEditors.LabelControl lblAscentMax;
		private DevExpress.XtraEditors.LabelControl lblDescentMax;
		private DevExpress.XtraEditors.LabelControl lblTempAvg;
		private DevExpress.XtraEditors.LabelControl lblTempMin;
		private DevExpress.XtraEditors.LabelControl lblTempMax;
		private GroupLabel grpOverall;
		private GroupLabel grpSpeed;
		private GroupLabel grpElevation;
		private GroupLabel grpGradient;
		private GroupLabel grpTemperature;
		private UnitsEdit txtDistance;
		private UnitsEdit txtEnergy;
		private UnitsEdit txtSpeedAverage;
		private UnitsEdit txtSpeedMoving;
		private UnitsEdit txtSpeedMax;
		private UnitsEdit txtElevationGain;
		private UnitsEdit txtElevationLoss;
		private UnitsEdit txtElevationMin;
		private UnitsEdit txtElevationMax;
		private UnitsEdit txtAscentAvg;
		private UnitsEdit txtDescentAvg;
		private UnitsEdit txtAscentMax;
		private UnitsEdit txtDescentMax;
		private UnitsEdit txtTempAvg;
		private UnitsEdit txtTempMin;
		private UnitsEdit txtTempMax;

		#endregion

		#region Constructor ==========================================================

		public ActivityPropertiesPage(Activity activity)
		{
			InitializeComponent();

			// Assigned after InitializeComponent, because the designer code never touches it. The
			// bindings in OnSetupEditors do read it.
			this.activity = activity;
		}

		#endregion

		#region Localization

		protected override void OnLocalizeStrings()
		{
			this.grpOverall.Caption = Strings["Group.Overall"];
			this.grpSpeed.Caption = Strings["Group.Speed"];
			this.grpElevation.Caption = Strings["Group.Elevation"];
			this.grpGradient.Caption = Strings["Group.Gradient"];
			this.grpTemperature.Caption = Strings["Group.Temperature"];

			this.lblTotalTime.Text = Strings["Label.TotalTime", ":"];
			this.lblMovingTime.Text = Strings["Label.MovingTime", ":"];
			this.lblDistance.Text = Strings["Label.Distance", ":"];
			this.lblEnergy.Text = Strings["Label.Energy", ":"];
			this.lblSpeedAverage.Text = Strings["Label.SpeedAverage", ":"];
			this.lblSpeedMoving.Text = Strings["Label.SpeedMoving", ":"];
			this.lblSpeedMax.Text = Strings["Label.SpeedMaximum", ":"];
			this.lblElevationGain.Text = Strings["Label.ElevationGain", ":"];
			this.lblElevationLoss.Text = Strings["Label.ElevationLoss", ":"];
			this.lblElevationMin.Text = Strings["Label.ElevationMinimum", ":"];
			this.lblElevationMax.Text = Strings["Label.ElevationMaximum", ":"];
			this.lblAscentAvg.Text = Strings["Label.AscentAverage", ":"];
			this.lblAscentMax.Text = Strings["Label.AscentMaximum", ":"];
			this.lblDescentAvg.Text = Strings["Label.DescentAverage", ":"];
			this.lblDescentMax.Text = Strings["Label.DescentMaximum", ":"];
			this.lblTempAvg.Text = Strings["Label.TemperatureAverage", ":"];
			this.lblTempMin.Text = Strings["Label.TemperatureMinimum", ":"];
			this.lblTempMax.Text = Strings["Label.TemperatureMaximum", ":"];
		}

		protected override void OnSetupEditors()
		{
			// The lock buttons use OnPropertyChanged, so ticking one writes to the activity at
			// once. The editor bindings below use the default update mode instead, so an edit
			// reaches the activity when that editor validates.
			this.grpOverall.CheckButton.DataBindings.Add("Checked", this.activity, "LockOverall", false, DataSourceUpdateMode.OnPropertyChanged);
			this.grpSpeed.CheckButton.DataBindings.Add("Checked", this.activity, "LockSpeed", false, DataSourceUpdateMode.OnPropertyChanged);
			this.grpElevation.CheckButton.DataBindings.Add("Checked", this.activity, "LockElevation", false, DataSourceUpdateMode.OnPropertyChanged);
			this.grpGradient.CheckButton.DataBindings.Add("Checked", this.activity, "LockGradient", false, DataSourceUpdateMode.OnPropertyChanged);
			this.grpTemperature.CheckButton.DataBindings.Add("Checked", this.activity, "LockTemperature", false, DataSourceUpdateMode.OnPropertyChanged);

			this.txtTotalTime.DataBindings.Add("EditValue", this.activity, "TotalTime");
			this.txtMovingTime.DataBindings.Add("EditValue", this.activity, "MovingTime");
			this.txtDistance.DataBindings.Add("EditValue", this.activity, "Distance");
			// Each FormatterType set here replaces the Distance formatter that InitializeComponent
			// gives every UnitsEdit. Editors not set here, such as the time editors, keep the
			// designer setup.
			this.txtDistance.Properties.FormatterType = FormatterType.Distance;
			this.txtEnergy.DataBindings.Add("EditValue", this.activity, "EnergyBurned");
			this.txtEnergy.Properties.FormatterType = FormatterType.Energy;
			this.txtSpeedAverage.DataBindings.Add("EditValue", this.activity, "AverageSpeed");
			this.txtSpeedAverage.Properties.FormatterType = FormatterType.Speed;
			this.txtSpeedMoving.DataBindings.Add("EditValue", this.activity, "MovingSpeed");
			this.txtSpeedMoving.Properties.FormatterType = FormatterType.Speed;
			this.txtSpeedMax.DataBindings.Add("EditValue", this.activity, "MaximumSpeed");
			this.txtSpeedMax.Properties.FormatterType = FormatterType.Speed;
			this.txtElevationGain.DataBindings.Add("EditValue", this.activity, "ElevationGain");
			this.txtElevationGain.Properties.FormatterType = FormatterType.Elevation;
			this.txtElevationLoss.DataBindings.Add("EditValue", this.activity, "ElevationLoss");
			this.txtElevationLoss.Properties.FormatterType = FormatterType.Elevation;
			this.txtElevationMin.DataBindings.Add("EditValue", this.activity, "MinimumElevation");
			this.txtElevationMin.Properties.FormatterType = FormatterType.Elevation;
			this.txtElevationMax.DataBindings.Add("EditValue", this.activity, "MaximumElevation");
			this.txtElevationMax.Properties.FormatterType = FormatterType.Elevation;
			this.txtAscentAvg.DataBindings.Add("EditValue", this.activity, "AverageAscent");
			this.txtAscentAvg.Properties.FormatterType = FormatterType.Gradient;
			this.txtDescentAvg.DataBindings.Add("EditValue", this.activity, "AverageDescent");
			this.txtDescentAvg.Properties.FormatterType = FormatterType.Gradient;
			this.txtAscentMax.DataBindings.Add("EditValue", this.activity, "MaximumAscent");
			this.txtAscentMax.Properties.FormatterType = FormatterType.Gradient;
			this.txtDescentMax.DataBindings.Add("EditValue", this.activity, "MaximumDescent");
			this.txtDescentMax.Properties.FormatterType = FormatterType.Gradient;
			this.txtTempAvg.DataBindings.Add("EditValue", this.activity, "AverageTemperature");
			this.txtTempAvg.Properties.FormatterType = FormatterType.Temperature;
			this.txtTempMin.DataBindings.Add("EditValue", this.activity, "MinimumTemperature");
			this.txtTempMin.Properties.FormatterType = FormatterType.Temperature;
			this.txtTempMax.DataBindings.Add("EditValue", this.activity, "MaximumTemperature");
			this.txtTempMax.Properties.FormatterType = FormatterType.Temperature;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Computes average speed as distance over total time. It reads the values stored on the
		/// activity, not the text shown in the editors.
		/// </summary>
		private void txtSpeedAverage_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// The division treats this distance as metres, since the result is passed in as metres
			// per second. For example, 10000 over 1800 s gives about 5.56 m/s, which is then
			// converted to the internal speed unit.
			double dist = this.activity.Distance;
			double time = this.activity.TotalTime.TotalSeconds;

			// A zero or negative total time leaves the editor unchanged instead of dividing by
			// zero.
			if (time > 0.0)
				this.txtSpeedAverage.EditValue = Speed.Convert(dist / time, SpeedUnits.Ms, Units.InternalSpeed, -1);
		}

		/// <summary>
		/// Same as the average-speed calculation, but divides by moving time. Moving speed
		/// therefore comes out higher whenever moving time is shorter than total time.
		/// </summary>
		private void txtSpeedMoving_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			double dist = this.activity.Distance;
			double time = this.activity.MovingTime.TotalSeconds;

			if (time > 0.0)
				this.txtSpeedMoving.EditValue = Speed.Convert(dist / time, SpeedUnits.Ms, Units.InternalSpeed, -1);
		}

		/// <summary>
		/// Copies the editor's value, not the activity's, so an unvalidated edit in the total-time
		/// box is copied as it stands. The handler does not check e.Button, so either of this
		/// editor's two buttons runs it.
		/// </summary>
		private void txtMovingTime_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			this.txtMovingTime.EditValue = this.txtTotalTime.EditValue;
		}

		/// <summary>
		/// Does the reverse copy. This handler is attached through Properties.ButtonClick, while
		/// the moving-time one is attached to the control's ButtonClick event.
		/// </summary>
		private void txtTotalTime_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			this.txtTotalTime.EditValue = this.txtMovingTime.EditValue;
		}

		#endregion

		#region IDispose

		/// <summary>
		/// Disposes only the components container, if one exists. Child controls are left to the
		/// base Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region Designer Setup ========================================================

		/// <summary>
		/// Lays the page out as five header rows spanning 392 px, each followed by labels and
		/// editors in columns at x 16, 112, 208 and 304. In each row the labels sit 16 px above
		/// their editors. BeginInit and EndInit bracket the editor property setup, and
		/// SuspendLayout and ResumeLayout bracket the whole build. Both time editors start at zero,
		/// and each has a default button plus a glyph button. The two speed editors get a single
		/// calculator button, which is wired to their handlers.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivityPropertiesPage));
			this.lblTotalTime = new DevExpress.XtraEditors.LabelControl();
			this.lblDistance = new DevExpress.XtraEditors.LabelControl();
			this.lblEnergy = new DevExpress.XtraEditors.LabelControl();
			this.lblSpeedAverage = new DevExpress.XtraEditors.LabelControl();
			this.lblSpeedMoving = new DevExpress.XtraEditors.LabelControl();
			this.lblSpeedMax = new DevExpress.XtraEditors.LabelControl();
			this.lblElevationMin = new DevExpress.XtraEditors.LabelControl();
			this.lblElevationLoss = new DevExpress.XtraEditors.LabelControl();
			this.lblElevationMax = new DevExpress.XtraEditors.LabelControl();
			this.lblElevationGain = new DevExpress.XtraEditors.LabelControl();
			this.lblAscentAvg = new DevExpress.XtraEditors.LabelControl();
			this.lblDescentAvg = new DevExpress.XtraEditors.LabelControl();
			this.lblAscentMax = new DevExpress.XtraEditors.LabelControl();
			this.lblDescentMax = new DevExpress.XtraEditors.LabelControl();
			this.lblTempAvg = new DevExpress.XtraEditors.LabelControl();
			this.lblTempMin = new DevExpress.XtraEditors.LabelControl();
			this.lblTempMax = new DevExpress.XtraEditors.LabelControl();
			this.txtTotalTime = new TomShane.Velratec.TimeSpanEdit();
			this.lblMovingTime = new DevExpress.XtraEditors.LabelControl();
			this.txtMovingTime = new TomShane.Velratec.TimeSpanEdit();
			this.txtDistance = new TomShane.Velratec.UnitsEdit();
			this.txtEnergy = new TomShane.Velratec.UnitsEdit();
			this.txtSpeedAverage = new TomShane.Velratec.UnitsEdit();
			this.txtSpeedMoving = new TomShane.Velratec.UnitsEdit();
			this.txtSpeedMax = new TomShane.Velratec.UnitsEdit();
			this.txtElevationGain = new TomShane.Velratec.UnitsEdit();
			this.txtElevationLoss = new TomShane.Velratec.UnitsEdit();
			this.txtElevationMin = new TomShane.Velratec.UnitsEdit();
			this.txtElevationMax = new TomShane.Velratec.UnitsEdit();
			this.txtAscentAvg = new TomShane.Velratec.UnitsEdit();
			this.txtDescentAvg = new TomShane.Velratec.UnitsEdit();
			this.txtAscentMax = new TomShane.Velratec.UnitsEdit();
			this.txtDescentMax = new TomShane.Velratec.UnitsEdit();
			this.txtTempAvg = new TomShane.Velratec.UnitsEdit();
			this.txtTempMin = new TomShane.Velratec.UnitsEdit();
			this.txtTempMax = new TomShane.Velratec.UnitsEdit();
			this.grpOverall = new TomShane.Velratec.GroupLabel();
			this.grpTemperature = new TomShane.Velratec.GroupLabel();
			this.grpGradient = new TomShane.Velratec.GroupLabel();
			this.grpElevation = new TomShane.Velratec.GroupLabel();
			this.grpSpeed = new TomShane.Velratec.GroupLabel();
			((System.ComponentModel.ISupportInitialize)(this.txtTotalTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMovingTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDistance.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEnergy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpeedAverage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpeedMoving.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpeedMax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtElevationGain.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtElevationLoss.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtElevationMin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtElevationMax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAscentAvg.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDescentAvg.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAscentMax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDescentMax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTempAvg.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTempMin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTempMax.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTotalTime
			// 
			this.lblTotalTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblTotalTime.Location = new System.Drawing.Point(16, 40);
			this.lblTotalTime.Name = "lblTotalTime";
			this.lblTotalTime.Size = new System.Drawing.Size(80, 13);
			this.lblTotalTime.TabIndex = 2;
			this.lblTotalTime.Text = "-";
			// 
			// lblDistance
			// 
			this.lblDistance.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblDistance.Location = new System.Drawing.Point(208, 40);
			this.lblDistance.Name = "lblDistance";
			this.lblDistance.Size = new System.Drawing.Size(80, 13);
			this.lblDistance.TabIndex = 2;
			this.lblDistance.Text = "-";
			// 
			// lblEnergy
			// 
			this.lblEnergy.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblEnergy.Location = new System.Drawing.Point(304, 40);
			this.lblEnergy.Name = "lblEnergy";
			this.lblEnergy.Size = new System.Drawing.Size(80, 13);
			this.lblEnergy.TabIndex = 2;
			this.lblEnergy.Text = "-";
			// 
			// lblSpeedAverage
			// 
			this.lblSpeedAverage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblSpeedAverage.Location = new System.Drawing.Point(16, 112);
			this.lblSpeedAverage.Name = "lblSpeedAverage";
			this.lblSpeedAverage.Size = new System.Drawing.Size(80, 13);
			this.lblSpeedAverage.TabIndex = 2;
			this.lblSpeedAverage.Text = "-";
			// 
			// lblSpeedMoving
			// 
			this.lblSpeedMoving.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblSpeedMoving.Location = new System.Drawing.Point(112, 112);
			this.lblSpeedMoving.Name = "lblSpeedMoving";
			this.lblSpeedMoving.Size = new System.Drawing.Size(80, 13);
			this.lblSpeedMoving.TabIndex = 2;
			this.lblSpeedMoving.Text = "-";
			// 
			// lblSpeedMax
			// 
			this.lblSpeedMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblSpeedMax.Location = new System.Drawing.Point(208, 112);
			this.lblSpeedMax.Name = "lblSpeedMax";
			this.lblSpeedMax.Size = new System.Drawing.Size(80, 13);
			this.lblSpeedMax.TabIndex = 2;
			this.lblSpeedMax.Text = "-";
			// 
			// lblElevationMin
			// 
			this.lblElevationMin.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblElevationMin.Location = new System.Drawing.Point(208, 184);
			this.lblElevationMin.Name = "lblElevationMin";
			this.lblElevationMin.Size = new System.Drawing.Size(80, 13);
			this.lblElevationMin.TabIndex = 2;
			this.lblElevationMin.Text = "-";
			// 
			// lblElevationLoss
			// 
			this.lblElevationLoss.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblElevationLoss.Location = new System.Drawing.Point(112, 184);
			this.lblElevationLoss.Name = "lblElevationLoss";
			this.lblElevationLoss.Size = new System.Drawing.Size(80, 13);
			this.lblElevationLoss.TabIndex = 2;
			this.lblElevationLoss.Text = "-";
			// 
			// lblElevationMax
			// 
			this.lblElevationMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblElevationMax.Location = new System.Drawing.Point(304, 184);
			this.lblElevationMax.Name = "lblElevationMax";
			this.lblElevationMax.Size = new System.Drawing.Size(80, 13);
			this.lblElevationMax.TabIndex = 2;
			this.lblElevationMax.Text = "-";
			// 
			// lblElevationGain
			// 
			this.lblElevationGain.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblElevationGain.Location = new System.Drawing.Point(16, 184);
			this.lblElevationGain.Name = "lblElevationGain";
			this.lblElevationGain.Size = new System.Drawing.Size(80, 13);
			this.lblElevationGain.TabIndex = 2;
			this.lblElevationGain.Text = "-";
			// 
			// lblAscentAvg
			// 
			this.lblAscentAvg.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblAscentAvg.Location = new System.Drawing.Point(16, 256);
			this.lblAscentAvg.Name = "lblAscentAvg";
			this.lblAscentAvg.Size = new System.Drawing.Size(80, 13);
			this.lblAscentAvg.TabIndex = 2;
			this.lblAscentAvg.Text = "-";
			// 
			// lblDescentAvg
			// 
			this.lblDescentAvg.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblDescentAvg.Location = new System.Drawing.Point(112, 256);
			this.lblDescentAvg.Name = "lblDescentAvg";
			this.lblDescentAvg.Size = new System.Drawing.Size(80, 13);
			this.lblDescentAvg.TabIndex = 2;
			this.lblDescentAvg.Text = "-";
			// 
			// lblAscentMax
			// 
			this.lblAscentMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblAscentMax.Location = new System.Drawing.Point(208, 256);
			this.lblAscentMax.Name = "lblAscentMax";
			this.lblAscentMax.Size = new System.Drawing.Size(80, 13);
			this.lblAscentMax.TabIndex = 2;
			this.lblAscentMax.Text = "-";
			// 
			// lblDescentMax
			// 
			this.lblDescentMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblDescentMax.Location = new System.Drawing.Point(304, 256);
			this.lblDescentMax.Name = "lblDescentMax";
			this.lblDescentMax.Size = new System.Drawing.Size(80, 13);
			this.lblDescentMax.TabIndex = 2;
			this.lblDescentMax.Text = "-";
			// 
			// lblTempAvg
			// 
			this.lblTempAvg.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblTempAvg.Location = new System.Drawing.Point(16, 328);
			this.lblTempAvg.Name = "lblTempAvg";
			this.lblTempAvg.Size = new System.Drawing.Size(80, 13);
			this.lblTempAvg.TabIndex = 2;
			this.lblTempAvg.Text = "-";
			// 
			// lblTempMin
			// 
			this.lblTempMin.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblTempMin.Location = new System.Drawing.Point(112, 328);
			this.lblTempMin.Name = "lblTempMin";
			this.lblTempMin.Size = new System.Drawing.Size(80, 13);
			this.lblTempMin.TabIndex = 2;
			this.lblTempMin.Text = "-";
			// 
			// lblTempMax
			// 
			this.lblTempMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblTempMax.Location = new System.Drawing.Point(208, 328);
			this.lblTempMax.Name = "lblTempMax";
			this.lblTempMax.Size = new System.Drawing.Size(80, 13);
			this.lblTempMax.TabIndex = 2;
			this.lblTempMax.Text = "-";
			// 
			// txtTotalTime
			// 
			this.txtTotalTime.EditValue = System.TimeSpan.Parse("00:00:00");
			this.txtTotalTime.Location = new System.Drawing.Point(16, 56);
			this.txtTotalTime.Name = "txtTotalTime";
			this.txtTotalTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Copy from Moving Time", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::TomShane.Velratec.Properties.Resources.Time, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
			this.txtTotalTime.Properties.DisplayFormat.FormatString = "HH:mm:ss";
			this.txtTotalTime.Properties.EditFormat.FormatString = "HH:mm:ss";
			this.txtTotalTime.Properties.Mask.EditMask = "HH:mm:ss";
			this.txtTotalTime.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtTotalTime_Properties_ButtonClick);
			this.txtTotalTime.Size = new System.Drawing.Size(88, 20);
			this.txtTotalTime.TabIndex = 1;
			// 
			// lblMovingTime
			// 
			this.lblMovingTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblMovingTime.Location = new System.Drawing.Point(112, 40);
			this.lblMovingTime.Name = "lblMovingTime";
			this.lblMovingTime.Size = new System.Drawing.Size(80, 13);
			this.lblMovingTime.TabIndex = 2;
			this.lblMovingTime.Text = "-";
			// 
			// txtMovingTime
			// 
			this.txtMovingTime.EditValue = System.TimeSpan.Parse("00:00:00");
			this.txtMovingTime.Location = new System.Drawing.Point(112, 56);
			this.txtMovingTime.Name = "txtMovingTime";
			this.txtMovingTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Copy from Total Time", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::TomShane.Velratec.Properties.Resources.Time, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
			this.txtMovingTime.Properties.DisplayFormat.FormatString = "HH:mm:ss";
			this.txtMovingTime.Properties.EditFormat.FormatString = "HH:mm:ss";
			this.txtMovingTime.Properties.Mask.EditMask = "HH:mm:ss";
			this.txtMovingTime.Size = new System.Drawing.Size(88, 20);
			this.txtMovingTime.TabIndex = 2;
			this.txtMovingTime.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtMovingTime_ButtonClick);
			// 
			// txtDistance
			// 
			this.txtDistance.Location = new System.Drawing.Point(208, 56);
			this.txtDistance.Name = "txtDistance";
			this.txtDistance.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtDistance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtDistance.Properties.UseBaseUnits = false;
			this.txtDistance.Properties.FormatterType = FormatterType.Distance;
			this.txtDistance.Size = new System.Drawing.Size(88, 20);
			this.txtDistance.TabIndex = 3;
			// 
			// txtEnergy
			// 
			this.txtEnergy.Location = new System.Drawing.Point(304, 56);
			this.txtEnergy.Name = "txtEnergy";
			this.txtEnergy.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtEnergy.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtEnergy.Properties.UseBaseUnits = false;
			this.txtEnergy.Properties.FormatterType = FormatterType.Distance;
			this.txtEnergy.Size = new System.Drawing.Size(88, 20);
			this.txtEnergy.TabIndex = 4;
			// 
			// txtSpeedAverage
			// 
			this.txtSpeedAverage.Location = new System.Drawing.Point(16, 128);
			this.txtSpeedAverage.Name = "txtSpeedAverage";
			this.txtSpeedAverage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::TomShane.Velratec.Properties.Resources.Calc, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", null, null, true)});
			this.txtSpeedAverage.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtSpeedAverage.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtSpeedAverage.Properties.UseBaseUnits = false;
			this.txtSpeedAverage.Properties.FormatterType = FormatterType.Distance;
			this.txtSpeedAverage.Size = new System.Drawing.Size(88, 20);
			this.txtSpeedAverage.TabIndex = 6;
			this.txtSpeedAverage.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtSpeedAverage_ButtonClick);
			// 
			// txtSpeedMoving
			// 
			this.txtSpeedMoving.Location = new System.Drawing.Point(112, 128);
			this.txtSpeedMoving.Name = "txtSpeedMoving";
			this.txtSpeedMoving.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::TomShane.Velratec.Properties.Resources.Calc, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "", null, null, true)});
			this.txtSpeedMoving.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtSpeedMoving.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtSpeedMoving.Properties.UseBaseUnits = false;
			this.txtSpeedMoving.Properties.FormatterType = FormatterType.Distance;
			this.txtSpeedMoving.Size = new System.Drawing.Size(88, 20);
			this.txtSpeedMoving.TabIndex = 7;
			this.txtSpeedMoving.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtSpeedMoving_ButtonClick);
			// 
			// txtSpeedMax
			// 
			this.txtSpeedMax.Location = new System.Drawing.Point(208, 128);
			this.txtSpeedMax.Name = "txtSpeedMax";
			this.txtSpeedMax.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtSpeedMax.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtSpeedMax.Properties.UseBaseUnits = false;
			this.txtSpeedMax.Properties.FormatterType = FormatterType.Distance;
			this.txtSpeedMax.Size = new System.Drawing.Size(88, 20);
			this.txtSpeedMax.TabIndex = 8;
			// 
			// txtElevationGain
			// 
			this.txtElevationGain.Location = new System.Drawing.Point(16, 200);
			this.txtElevationGain.Name = "txtElevationGain";
			this.txtElevationGain.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtElevationGain.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtElevationGain.Properties.UseBaseUnits = false;
			this.txtElevationGain.Properties.FormatterType = FormatterType.Distance;
			this.txtElevationGain.Size = new System.Drawing.Size(88, 20);
			this.txtElevationGain.TabIndex = 10;
			// 
			// txtElevationLoss
			// 
			this.txtElevationLoss.Location = new System.Drawing.Point(112, 200);
			this.txtElevationLoss.Name = "txtElevationLoss";
			this.txtElevationLoss.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtElevationLoss.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtElevationLoss.Properties.UseBaseUnits = false;
			this.txtElevationLoss.Properties.FormatterType = FormatterType.Distance;
			this.txtElevationLoss.Size = new System.Drawing.Size(88, 20);
			this.txtElevationLoss.TabIndex = 11;
			// 
			// txtElevationMin
			// 
			this.txtElevationMin.Location = new System.Drawing.Point(208, 200);
			this.txtElevationMin.Name = "txtElevationMin";
			this.txtElevationMin.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtElevationMin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtElevationMin.Properties.UseBaseUnits = false;
			this.txtElevationMin.Properties.FormatterType = FormatterType.Distance;
			this.txtElevationMin.Size = new System.Drawing.Size(88, 20);
			this.txtElevationMin.TabIndex = 12;
			// 
			// txtElevationMax
			// 
			this.txtElevationMax.Location = new System.Drawing.Point(304, 200);
			this.txtElevationMax.Name = "txtElevationMax";
			this.txtElevationMax.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtElevationMax.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtElevationMax.Properties.UseBaseUnits = false;
			this.txtElevationMax.Properties.FormatterType = FormatterType.Distance;
			this.txtElevationMax.Size = new System.Drawing.Size(88, 20);
			this.txtElevationMax.TabIndex = 13;
			// 
			// txtAscentAvg
			// 
			this.txtAscentAvg.Location = new System.Drawing.Point(16, 272);
			this.txtAscentAvg.Name = "txtAscentAvg";
			this.txtAscentAvg.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtAscentAvg.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtAscentAvg.Properties.UseBaseUnits = false;
			this.txtAscentAvg.Properties.FormatterType = FormatterType.Distance;
			this.txtAscentAvg.Size = new System.Drawing.Size(88, 20);
			this.txtAscentAvg.TabIndex = 15;
			// 
			// txtDescentAvg
			// 
			this.txtDescentAvg.Location = new System.Drawing.Point(112, 272);
			this.txtDescentAvg.Name = "txtDescentAvg";
			this.txtDescentAvg.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtDescentAvg.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtDescentAvg.Properties.UseBaseUnits = false;
			this.txtDescentAvg.Properties.FormatterType = FormatterType.Distance;
			this.txtDescentAvg.Size = new System.Drawing.Size(88, 20);
			this.txtDescentAvg.TabIndex = 16;
			// 
			// txtAscentMax
			// 
			this.txtAscentMax.Location = new System.Drawing.Point(208, 272);
			this.txtAscentMax.Name = "txtAscentMax";
			this.txtAscentMax.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtAscentMax.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtAscentMax.Properties.UseBaseUnits = false;
			this.txtAscentMax.Properties.FormatterType = FormatterType.Distance;
			this.txtAscentMax.Size = new System.Drawing.Size(88, 20);
			this.txtAscentMax.TabIndex = 17;
			// 
			// txtDescentMax
			// 
			this.txtDescentMax.Location = new System.Drawing.Point(304, 272);
			this.txtDescentMax.Name = "txtDescentMax";
			this.txtDescentMax.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtDescentMax.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtDescentMax.Properties.UseBaseUnits = false;
			this.txtDescentMax.Properties.FormatterType = FormatterType.Distance;
			this.txtDescentMax.Size = new System.Drawing.Size(88, 20);
			this.txtDescentMax.TabIndex = 18;
			// 
			// txtTempAvg
			// 
			this.txtTempAvg.Location = new System.Drawing.Point(16, 344);
			this.txtTempAvg.Name = "txtTempAvg";
			this.txtTempAvg.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtTempAvg.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtTempAvg.Properties.UseBaseUnits = false;
			this.txtTempAvg.Properties.FormatterType = FormatterType.Distance;
			this.txtTempAvg.Size = new System.Drawing.Size(88, 20);
			this.txtTempAvg.TabIndex = 20;
			// 
			// txtTempMin
			// 
			this.txtTempMin.Location = new System.Drawing.Point(112, 344);
			this.txtTempMin.Name = "txtTempMin";
			this.txtTempMin.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtTempMin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtTempMin.Properties.UseBaseUnits = false;
			this.txtTempMin.Properties.FormatterType = FormatterType.Distance;
			this.txtTempMin.Size = new System.Drawing.Size(88, 20);
			this.txtTempMin.TabIndex = 21;
			// 
			// txtTempMax
			// 
			this.txtTempMax.Location = new System.Drawing.Point(208, 344);
			this.txtTempMax.Name = "txtTempMax";
			this.txtTempMax.Properties.EditFormat.FormatString = "{0:N2}";
			this.txtTempMax.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.txtTempMax.Properties.UseBaseUnits = false;
			this.txtTempMax.Properties.FormatterType = FormatterType.Distance;
			this.txtTempMax.Size = new System.Drawing.Size(88, 20);
			this.txtTempMax.TabIndex = 22;
			// 
			// grpOverall
			// 
			this.grpOverall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grpOverall.Caption = "-";
			this.grpOverall.DownImage = ((System.Drawing.Image)(resources.GetObject("grpOverall.DownImage")));
			this.grpOverall.Location = new System.Drawing.Point(8, 16);
			this.grpOverall.LockButtonVisible = true;
			this.grpOverall.Name = "grpOverall";
			this.grpOverall.Size = new System.Drawing.Size(392, 20);
			this.grpOverall.TabIndex = 0;
			this.grpOverall.TabStop = false;
			this.grpOverall.UpImage = ((System.Drawing.Image)(resources.GetObject("grpOverall.UpImage")));
			// 
			// grpTemperature
			// 
			this.grpTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grpTemperature.Caption = "-";
			this.grpTemperature.DownImage = ((System.Drawing.Image)(resources.GetObject("grpTemperature.DownImage")));
			this.grpTemperature.Location = new System.Drawing.Point(8, 304);
			this.grpTemperature.LockButtonVisible = true;
			this.grpTemperature.Name = "grpTemperature";
			this.grpTemperature.Size = new System.Drawing.Size(392, 20);
			this.grpTemperature.TabIndex = 19;
			this.grpTemperature.TabStop = false;
			this.grpTemperature.UpImage = ((System.Drawing.Image)(resources.GetObject("grpTemperature.UpImage")));
			// 
			// grpGradient
			// 
			this.grpGradient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grpGradient.Caption = "-";
			this.grpGradient.DownImage = ((System.Drawing.Image)(resources.GetObject("grpGradient.DownImage")));
			this.grpGradient.Location = new System.Drawing.Point(8, 232);
			this.grpGradient.LockButtonVisible = true;
			this.grpGradient.Name = "grpGradient";
			this.grpGradient.Size = new System.Drawing.Size(392, 20);
			this.grpGradient.TabIndex = 14;
			this.grpGradient.TabStop = false;
			this.grpGradient.UpImage = ((System.Drawing.Image)(resources.GetObject("grpGradient.UpImage")));
			// 
			// grpElevation
			// 
			this.grpElevation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grpElevation.Caption = "-";
			this.grpElevation.DownImage = ((System.Drawing.Image)(resources.GetObject("grpElevation.DownImage")));
			this.grpElevation.Location = new System.Drawing.Point(8, 160);
			this.grpElevation.LockButtonVisible = true;
			this.grpElevation.Name = "grpElevation";
			this.grpElevation.Size = new System.Drawing.Size(392, 20);
			this.grpElevation.TabIndex = 9;
			this.grpElevation.TabStop = false;
			this.grpElevation.UpImage = ((System.Drawing.Image)(resources.GetObject("grpElevation.UpImage")));
			// 
			// grpSpeed
			// 
			this.grpSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grpSpeed.Caption = "-";
			this.grpSpeed.DownImage = ((System.Drawing.Image)(resources.GetObject("grpSpeed.DownImage")));
			this.grpSpeed.Location = new System.Drawing.Point(8, 88);
			this.grpSpeed.LockButtonVisible = true;
			this.grpSpeed.Name = "grpSpeed";
			this.grpSpeed.Size = new System.Drawing.Size(392, 20);
			this.grpSpeed.TabIndex = 5;
			this.grpSpeed.TabStop = false;
			this.grpSpeed.UpImage = ((System.Drawing.Image)(resources.GetObject("grpSpeed.UpImage")));
			// 
			// ActivityPropertiesPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpOverall);
			this.Controls.Add(this.txtDescentMax);
			this.Controls.Add(this.txtAscentMax);
			this.Controls.Add(this.txtDescentAvg);
			this.Controls.Add(this.txtTempMax);
			this.Controls.Add(this.txtTempMin);
			this.Controls.Add(this.txtTempAvg);
			this.Controls.Add(this.txtAscentAvg);
			this.Controls.Add(this.txtElevationMax);
			this.Controls.Add(this.txtElevationMin);
			this.Controls.Add(this.txtElevationLoss);
			this.Controls.Add(this.txtElevationGain);
			this.Controls.Add(this.txtSpeedMax);
			this.Controls.Add(this.txtSpeedMoving);
			this.Controls.Add(this.txtSpeedAverage);
			this.Controls.Add(this.txtEnergy);
			this.Controls.Add(this.txtDistance);
			this.Controls.Add(this.grpTemperature);
			this.Controls.Add(this.grpGradient);
			this.Controls.Add(this.grpElevation);
			this.Controls.Add(this.grpSpeed);
			this.Controls.Add(this.txtTotalTime);
			this.Controls.Add(this.lblMovingTime);
			this.Controls.Add(this.lblTotalTime);
			this.Controls.Add(this.txtMovingTime);
			this.Controls.Add(this.lblDescentMax);
			this.Controls.Add(this.lblAscentMax);
			this.Controls.Add(this.lblElevationLoss);
			this.Controls.Add(this.lblDescentAvg);
			this.Controls.Add(this.lblElevationMax);
			this.Controls.Add(this.lblElevationGain);
			this.Controls.Add(this.lblTempMax);
			this.Controls.Add(this.lblSpeedMax);
			this.Controls.Add(this.lblTempMin);
			this.Controls.Add(this.lblAscentAvg);
			this.Controls.Add(this.lblSpeedMoving);
			this.Controls.Add(this.lblElevationMin);
			this.Controls.Add(this.lblTempAvg);
			this.Controls.Add(this.lblEnergy);
			this.Controls.Add(this.lblSpeedAverage);
			this.Controls.Add(this.lblDistance);
			this.Name = "ActivityPropertiesPage";
			this.Size = new System.Drawing.Size(408, 376);
			((System.ComponentModel.ISupportInitialize)(this.txtTotalTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMovingTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDistance.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEnergy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpeedAverage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpeedMoving.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSpeedMax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtElevationGain.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtElevationLoss.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtElevationMin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtElevationMax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAscentAvg.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDescentAvg.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAscentMax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDescentMax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTempAvg.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTempMin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTempMax.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

	}
}
