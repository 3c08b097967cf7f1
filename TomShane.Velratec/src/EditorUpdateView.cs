/*
 * A dialog that reads the values to set on the selected track points, or to add to them when
 * Increment is checked. The values object built in the constructor fills the editors in
 * OnSetupEditors and takes the edited values back in OnOkButtonClick, where each text box passes
 * through ReadValue. A box left empty gives null.
 */
using System;
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
	/// <summary>
	/// Sets (or, with Increment, adds to) the values of the track points selected in the editor.
	/// A value left empty is not changed.
	/// </summary>
	partial class EditorUpdateView : DialogView
	{
		private EditorUpdateValues values;

		public EditorUpdateView(EditorUpdateValues values)
		{
			InitializeComponent();
			// The dialog writes into the new instance built here, not into the one passed in;
			// Values hands that instance back to the caller.
			this.values = new EditorUpdateValues(values);
		}

		public EditorUpdateValues Values
		{
			get { return this.values; }
		}

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();
			Text = Strings["View.Title"];
			Caption = Strings["View.Caption"];
			Description = Strings["View.Description"];
			chkIncrement.Text = Strings["Check.Increment"];
			lblElevation.Text = Strings["Label.Elevation", ":"];
			lblDistance.Text = Strings["Label.Distance", ":"];
			lblSpeed.Text = Strings["Label.Speed", ":"];
			lblGradient.Text = Strings["Label.Gradient", ":"];
			lblHeartRate.Text = Strings["Label.HeartRate", ":"];
			lblCadence.Text = Strings["Label.Cadence", ":"];
			lblPower.Text = Strings["Label.Power", ":"];
			lblTemperature.Text = Strings["Label.Temperature", ":"];
		}

		protected override void OnSetupEditors()
		{
			base.OnSetupEditors();
			chkIncrement.Checked = values.Increment;
			txtElevation.EditValue = values.Elevation;
			txtDistance.EditValue = values.Distance;
			txtSpeed.EditValue = values.Speed;
			txtGradient.EditValue = values.Gradient;
			txtHeartRate.EditValue = values.HeartRate;
			txtCadence.EditValue = values.Cadence;
			txtPower.EditValue = values.Power;
			txtTemperature.EditValue = values.Temperature;
		}

		protected override void OnOkButtonClick()
		{
			try
			{
				values.Increment = chkIncrement.Checked;
				// Absolute is always the opposite of Increment, so exactly one of the two modes is
				// set.
				values.Absolute = !chkIncrement.Checked;
				values.Elevation = ReadValue(txtElevation);
				values.Distance = ReadValue(txtDistance);
				values.Speed = ReadValue(txtSpeed);
				values.Gradient = ReadValue(txtGradient);
				values.HeartRate = ReadValue(txtHeartRate);
				values.Cadence = ReadValue(txtCadence);
				values.Power = ReadValue(txtPower);
				values.Temperature = ReadValue(txtTemperature);
			}
			catch (FormatException)
			{
				return;
			}
			base.OnOkButtonClick();
		}

		private static object ReadValue(TextEdit edit)
		{
			// DoValidate moves the typed text into EditValue before it is read. For example,
			// "12.5" gives 12.5, an empty box gives null and "abc" throws FormatException.
			edit.DoValidate();
			string text = Convert.ToString(edit.EditValue);
			if (string.IsNullOrEmpty(text))
				return null;
			return Convert.ToDouble(text);
		}
	}
}
