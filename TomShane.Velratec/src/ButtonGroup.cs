using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
	/// <summary>
	/// A row of small toggle buttons, one pressed at a time, that chooses the units a property group shows:
	/// the base units, the percentage (if percent is set), the extra form (if extra is set: pace for speed) and zones.
	/// </summary>
	class ButtonGroup : Control
	{
		private const int ButtonWidth = 24;

		private Dictionary<UnitsConverterTarget, CheckButton> buttons = new Dictionary<UnitsConverterTarget, CheckButton>();
		private UnitsConverterTarget state = UnitsConverterTarget.Base;

		public event EventHandler StateChanged;

		public ButtonGroup(bool extra, bool percent)
		{
			this.AddButton(UnitsConverterTarget.Base, "#");
			if (percent)
				this.AddButton(UnitsConverterTarget.Percent, "%");
			if (extra)
				this.AddButton(UnitsConverterTarget.Extra, "/");
			this.AddButton(UnitsConverterTarget.Zone, "Z");
			// One button width per button, so all four buttons give 96 pixels and base with zone
			// alone gives 48.
			this.Width = this.buttons.Count * ButtonWidth;
			this.Visible = false;
			this.SetState(UnitsConverterTarget.Base);
		}

		public UnitsConverterTarget State
		{
			get { return this.state; }
		}

		/// <summary>
		/// Presses the button of the given state without raising StateChanged; a state the group lacks gives the base units.
		/// </summary>
		public void SetState(UnitsConverterTarget state)
		{
			// A state the group lacks falls back to Base, which the constructor always adds. Every
			// other button is then unpressed.
			this.state = this.buttons.ContainsKey(state) ? state : UnitsConverterTarget.Base;
			foreach (KeyValuePair<UnitsConverterTarget, CheckButton> pair in this.buttons)
				pair.Value.Checked = pair.Key == this.state;
		}

		private void AddButton(UnitsConverterTarget target, string text)
		{
			CheckButton button = new CheckButton();
			button.Text = text;
			button.AllowFocus = false;
			button.Width = ButtonWidth;
			button.Padding = Padding.Empty;
			button.Dock = DockStyle.Left;
			// Only a click raises StateChanged. The state is set first, so handlers already read
			// the new State.
			button.Click += (sender, e) =>
			{
				this.SetState(target);
				if (this.StateChanged != null)
					this.StateChanged(this, EventArgs.Empty);
			};
			this.buttons.Add(target, button);
			this.Controls.Add(button);
			// Docked controls are laid out from the back of the z-order, so bringing each new
			// button to the front keeps them left to right in the order added.
			button.BringToFront();
		}
	}
}
