/*
 * Lets the user pick a system of display units and the single units for distance, elevation,
 * speed, weight, temperature and position, each a lookup bound to a property of Context.Options.
 * Choosing a system copies its row of presets into the five preset editors. Changing any of those
 * five by hand sets the system to Custom. The updating flag keeps these writes from feeding back
 * into the handler. Position is bound but sits outside the presets, so it neither follows nor
 * changes the system.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
	internal class OptionsUnitsPage : BasePage
	{
		// the units each system of display units sets: distance, elevation, speed, weight, temperature
		private static readonly object[][] presets =
		{
			new object[] { LengthUnits.Km, LengthUnits.M, SpeedUnits.Kmh, WeightUnits.Kg, TemperatureUnits.C },
			new object[] { LengthUnits.Mi, LengthUnits.Ft, SpeedUnits.Mph, WeightUnits.Lbs, TemperatureUnits.F },
			new object[] { LengthUnits.Mi, LengthUnits.M, SpeedUnits.Mph, WeightUnits.Kg, TemperatureUnits.C }
		};

		/// <summary>
		/// True while the page itself writes editor values, so Units_EditValueChanged ignores the
		/// change events those writes raise.
		/// </summary>
		private bool updating;

		private System.ComponentModel.IContainer components;
		private LabelControl lblDisplayUnits;
		private LookUpEdit txtDisplayUnits;
		private GroupLine groupLine1;
		private LabelControl lblDistance;
		private LookUpEdit txtDistance;
		private LabelControl lblElevation;
		private LookUpEdit txtElevation;
		private LabelControl lblSpeed;
		private LookUpEdit txtSpeed;
		private LabelControl lblWeight;
		private LookUpEdit txtWeight;
		private LabelControl lblTemperature;
		private LookUpEdit txtTemperature;
		private LabelControl lblPosition;
		private LookUpEdit txtPosition;

		public OptionsUnitsPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The order matches each preset row, so index i of a row in presets goes to the editor at
		/// index i here; a new array is built on each get.
		/// </summary>
		private LookUpEdit[] PresetEdits
		{
			get { return new[] { txtDistance, txtElevation, txtSpeed, txtWeight, txtTemperature }; }
		}

		protected override void OnLocalizeStrings()
		{
			Strings = new Localization("OptionsUnitsPage");
			base.OnLocalizeStrings();
			lblDisplayUnits.Text = Strings["Label.DisplayUnits", ":"];
			lblDistance.Text = Strings["Label.Distance", ":"];
			lblElevation.Text = Strings["Label.Elevation", ":"];
			lblSpeed.Text = Strings["Label.Speed", ":"];
			lblWeight.Text = Strings["Label.Weight", ":"];
			lblTemperature.Text = Strings["Label.Temperature", ":"];
			lblPosition.Text = Strings["Label.Position", ":"];
		}

		protected override void OnSetupEditors()
		{
			// Guards the handler while the editors are set up and bound, so filling them cannot
			// rewrite the system or the units.
			updating = true;
			Setup(txtDisplayUnits, typeof(DisplayUnits), "DisplayUnits");
			Setup(txtDistance, typeof(LengthUnits), "DistanceUnits");
			Setup(txtElevation, typeof(LengthUnits), "ElevationUnits");
			Setup(txtSpeed, typeof(SpeedUnits), "SpeedUnitsEx");
			Setup(txtWeight, typeof(WeightUnits), "WeightUnits");
			Setup(txtTemperature, typeof(TemperatureUnits), "TemperatureUnits");
			Setup(txtPosition, typeof(PositionUnits), "PositionUnits");
			updating = false;
		}

		private void Setup(LookUpEdit edit, Type type, string option)
		{
			Helpers.SetupLookupEdit(ref edit, type);
			// OnPropertyChanged writes each pick to the option at once, so when the handler sets a
			// preset the options hold those units straight away.
			edit.DataBindings.Add("EditValue", Context.Options, option, false, DataSourceUpdateMode.OnPropertyChanged);
			edit.EditValueChanged += Units_EditValueChanged;
		}

		// a system of units sets the single units; a single unit changed by hand makes the system custom
		private void Units_EditValueChanged(object sender, EventArgs e)
		{
			if (updating)
				return;
			updating = true;
			try
			{
				if (sender == txtDisplayUnits)
				{
					// A system value of 1 selects the second row: miles, feet, mph, pounds and
					// Fahrenheit. A value of 3 or more has no row and leaves the units as they
					// are.
					int system = (int)(DisplayUnits)txtDisplayUnits.EditValue;
					if (system < presets.Length)
						for (int i = 0; i < presets[system].Length; i++)
							PresetEdits[i].EditValue = presets[system][i];
				}
				else if (Array.IndexOf(PresetEdits, sender) >= 0)
				{
					// Only the five preset editors reach this branch; the position editor matches
					// neither branch and leaves the system as it is.
					txtDisplayUnits.EditValue = DisplayUnits.Custom;
				}
			}
			finally
			{
				// The flag is cleared in finally, so an exception from a write cannot leave the
				// handler switched off.
				updating = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblDisplayUnits = new DevExpress.XtraEditors.LabelControl();
			this.txtDisplayUnits = new DevExpress.XtraEditors.LookUpEdit();
			this.groupLine1 = new TomShane.Velratec.GroupLine();
			this.lblDistance = new DevExpress.XtraEditors.LabelControl();
			this.txtDistance = new DevExpress.XtraEditors.LookUpEdit();
			this.lblElevation = new DevExpress.XtraEditors.LabelControl();
			this.txtElevation = new DevExpress.XtraEditors.LookUpEdit();
			this.lblSpeed = new DevExpress.XtraEditors.LabelControl();
			this.txtSpeed = new DevExpress.XtraEditors.LookUpEdit();
			this.lblWeight = new DevExpress.XtraEditors.LabelControl();
			this.txtWeight = new DevExpress.XtraEditors.LookUpEdit();
			this.lblTemperature = new DevExpress.XtraEditors.LabelControl();
			this.txtTemperature = new DevExpress.XtraEditors.LookUpEdit();
			this.lblPosition = new DevExpress.XtraEditors.LabelControl();
			this.txtPosition = new DevExpress.XtraEditors.LookUpEdit();
			this.SuspendLayout();
			int y = 16;
			foreach (var row in new Tuple<LabelControl, LookUpEdit>[] {
				Tuple.Create(this.lblDisplayUnits, this.txtDisplayUnits), null,
				Tuple.Create(this.lblDistance, this.txtDistance), Tuple.Create(this.lblElevation, this.txtElevation),
				Tuple.Create(this.lblSpeed, this.txtSpeed), Tuple.Create(this.lblWeight, this.txtWeight),
				Tuple.Create(this.lblTemperature, this.txtTemperature), Tuple.Create(this.lblPosition, this.txtPosition) })
			{
				if (row == null)
				{
					// 
					// groupLine1
					// 
					this.groupLine1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
					this.groupLine1.Location = new System.Drawing.Point(8, y);
					this.groupLine1.Size = new System.Drawing.Size(352, 20);
					this.groupLine1.TabStop = false;
					this.Controls.Add(this.groupLine1);
					y += 24;
					continue;
				}
				row.Item1.Location = new System.Drawing.Point(16, y + 4);
				row.Item1.Size = new System.Drawing.Size(96, 13);
				row.Item1.Text = "-";
				row.Item2.Location = new System.Drawing.Point(120, y);
				row.Item2.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
				row.Item2.Size = new System.Drawing.Size(144, 20);
				row.Item2.TabIndex = this.Controls.Count;
				this.Controls.Add(row.Item1);
				this.Controls.Add(row.Item2);
				y += 32;
			}
			// 
			// OptionsUnitsPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "OptionsUnitsPage";
			this.Size = new System.Drawing.Size(368, 336);
			this.ResumeLayout(false);
		}
	}
}
