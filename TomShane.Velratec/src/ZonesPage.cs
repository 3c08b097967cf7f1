/*
 * Shows and edits the ordered list of zones for one zone type (heart rate, power, speed, cadence
 * or gradient) in a grid, loaded through an XPO session. FilterData decides whether the grid holds
 * the current project's zones or the project-less defaults, and it must run before add, remove or
 * reset so that the collection holds the right zones. Values are stored in internal units, and the
 * value editors convert them to display units and back; heart rate and power can switch to HRR or
 * FTP mode, and speed can be edited as an m:ss pace. Add, remove, renumber and Low edits keep the
 * bands contiguous, so each zone's High equals the next zone's Low. Reset replaces the zones with
 * fixed preset bands, and CreateDefaultZones runs those presets for every type and commits them
 * once.
 */
using System;

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	internal class ZonesPage : BasePage
	{
		/// <summary>
		/// Zones of this page's type under the current filter, sorted by No, so index i holds zone
		/// No i + 1. Add, renumber and the Low edit handler rely on this when they read data[No -
		/// 2] as the previous zone.
		/// </summary>
		private XPCollection<Zone> data;
		/// <summary>
		/// Set once in the constructor. It chooses the caption, the units, the value conversion,
		/// the reset preset and the filter.
		/// </summary>
		private ZoneType zoneType;

		#region - Width Reduction By Declarations ------------
		/// <summary>
		/// Display units for heart rate, cadence, power and gradient zones, read by SetupView and
		/// by the value editor's format and parse handlers.
		/// </summary>
		private HeartRateUnits heartRateUnits;
		private CadenceUnits cadenceUnits;
		private PowerUnits powerUnits;
		private GradientUnits gradientUnits;
		#endregion

		#region - Constructor / Destructor -------------------

		public ZonesPage(UnitOfWork session, ZoneType zoneType)
			: base(session)
		{
			InitializeComponent();

			this.zoneType = zoneType;

			data = new XPCollection<Zone>(session);
			// Sorting by No keeps the collection's order equal to the zone numbering, which every
			// index-based neighbour lookup in this class depends on.
			data.Sorting.Add(new SortProperty("No", DevExpress.Xpo.DB.SortingDirection.Ascending));
			grdMain.DataSource = new List<Zone>();
			grdMain.DataSource = data;
		}

		/// <summary>
		/// The zone collection is disposed whatever the disposing flag is. The zone objects
		/// themselves belong to the session and stay in it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (data != null)
			{
				data.Dispose();
				data = null;
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		protected override void OnLocalizeStrings()
		{
			base.OnLocalizeStrings();

			chkBreakdown.Text = Strings["ZonesPage.Check.Breakdown"];
			btnAdd.Text = Strings["ZonesPage.Button.Add"];
			btnRemove.Text = Strings["ZonesPage.Button.Remove"];
			btnReset.Text = Strings["ZonesPage.Button.Reset"];
		}

		#region - Event Handlers -----------------------------

		private void ZonesPage_Load(object sender, EventArgs e)
		{
			SetupView();
		}

		#endregion - Event Handlers --------------------------

		/// <summary>
		/// Offers the seven default zone colours as custom colours in the colour picker. These are
		/// the same colours the reset presets assign.
		/// </summary>
		protected override void OnSetupEditors()
		{
			repColor.CustomColors = new Color[]
			{
				Color.FromArgb(DefaultData.ZoneColor1),
				Color.FromArgb(DefaultData.ZoneColor2),
				Color.FromArgb(DefaultData.ZoneColor3),
				Color.FromArgb(DefaultData.ZoneColor4),
				Color.FromArgb(DefaultData.ZoneColor5),
				Color.FromArgb(DefaultData.ZoneColor6),
				Color.FromArgb(DefaultData.ZoneColor7),
			};
			repColor.ShowCustomColors = true;
		}

		private void SetupView()
		{
			// Only heart rate and power have an alternative relative mode, so the toggle is hidden
			// for the other types.
			chkMode.Visible = (zoneType == ZoneType.HeartRate) || (zoneType == ZoneType.Power);

			chkMode.Text = zoneType == ZoneType.HeartRate ? Strings["ZonesPage.Button.Hrr"] : Strings["ZonesPage.Button.Ftp"];

			// The distance units value stays only if zoneType matches none of the cases below.
			Enum units = Context.Options.DistanceUnits;
			string caption = "";

			switch (zoneType)
			{
				case ZoneType.HeartRate:
					caption = Strings["NavItem.HeartRate"];
					// When the toggle is checked, heart rate is shown as HRR instead of the page's
					// heart rate units; power does the same with FTP below.
					units = chkMode.Checked ? HeartRateUnits.Hrr : heartRateUnits;
					break;
				case ZoneType.Cadence:
					caption = Strings["NavItem.Cadence"];
					units = cadenceUnits;
					break;
				case ZoneType.Gradient:
					caption = Strings["NavItem.Gradient"];
					units = gradientUnits;
					break;
				case ZoneType.Power:
					caption = Strings["NavItem.Power"];
					units = chkMode.Checked ? PowerUnits.Ftp : powerUnits;
					break;
				case ZoneType.Speed:
					caption = Strings["NavItem.Speed"];
					units = Context.Options.SpeedUnitsEx;
					break;
			}

			// Produces a caption such as the localized type name followed by its unit text in
			// brackets. chkMode_CheckedChanged calls this method again so the caption follows the
			// toggle.
			grvMain.ViewCaption = String.Format("{0} ({1})", caption, Units.ToString(units));
		}

		/// <summary>
		/// Returning true from CheckRules cancels the editor, so locked cells cannot be edited.
		/// </summary>
		private void grvMain_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int row = grvMain.FocusedRowHandle;
			GridColumn column = grvMain.FocusedColumn;

			e.Cancel = CheckRules(row, column);
		}

		/// <summary>
		/// Locked cells are drawn in grey text, using the same rule that blocks their editor.
		/// </summary>
		private void grvMain_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			if (CheckRules(e.RowHandle, e.Column))
			{
				e.Appearance.ForeColor = SystemColors.GrayText;
			}
		}

		/// <summary>
		/// With pace display on, the speed Low and High cells use the m:ss pace editor instead of
		/// the numeric one; every other cell keeps its column's editor.
		/// </summary>
		private void grvMain_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			if ((zoneType == ZoneType.Speed) && Context.Options.DisplayPace)
			{
				if ((e.Column == colLow) || (e.Column == colHigh))
				{
					e.RepositoryItem = repTime;
				}
			}
		}

		/// <summary>
		/// A cell is locked if it is in the No column, or if it is the High of any zone except the
		/// last. Those Highs are tied to the next zone's Low. Example: with 5 zones, zone 3's High
		/// is locked because 3 &lt; 5, while zone 5's High stays editable.
		/// </summary>
		private bool CheckRules(int row, GridColumn column)
		{
			Zone row2 = (Zone)grvMain.GetRow(row);

			bool result =
				(column == colNo) ||
				((column == colHigh) && (row2.No < data.Count));

			return result;
		}

		/// <summary>
		/// The new zone gets No = Count + 1 and takes the last zone's High as both its Low and
		/// High, so it starts as an empty band. Example: 3 zones whose last High is 200 give zone 4
		/// with Low = High = 200. A first zone keeps the Low value the Zone constructor gives it.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			Zone row = new Zone(Session);

			row.Type = zoneType;
			row.No = data.Count + 1;
			row.Name = "Zone " + row.No.ToString();
			if (row.No > 1)
			{
				row.Low = data[row.No - 2].High;
			}
			row.High = row.Low;

			data.Add(row);

			RenumberZones();
		}

		/// <summary>
		/// Does nothing when no row is focused. After the delete, RenumberZones reassigns the
		/// numbers and re-links the Highs of the remaining zones.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			Zone row = grvMain.GetFocusedRow() as Zone;

			if (row != null)
			{
				row.Delete();

				RenumberZones();
			}
		}

		/// <summary>
		/// Numbers the zones 1..Count in collection order and sets each zone's High to the next
		/// zone's Low; data[no] is the next zone because no is one more than the current index. The
		/// last zone's High is left unchanged. Example: if zones 0–10, 10–20, 20–30 become 0–10,
		/// 20–30, the first zone's High becomes 20.
		/// </summary>
		private void RenumberZones()
		{
			int no = 1;
			foreach (Zone item in data)
			{
				item.No = no;
				if (no < data.Count)
				{
					item.High = data[no].Low;
				}
				no++;
			}
		}

		/// <summary>
		/// A new Low is copied to the previous zone's High; the bounds check skips zone 1, which
		/// has no previous zone. If the new Low exceeds this zone's own High, the High is raised to
		/// match, so a band never becomes inverted.
		/// </summary>
		private void grvMain_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			Zone row = grvMain.GetRow(e.RowHandle) as Zone;

			if ((e.Column == colLow) && (row.No - 2 >= 0) && (row.No - 2 < data.Count))
			{
				data[row.No - 2].High = row.Low;
			}

			if ((e.Column == colLow) && (row.Low > row.High))
			{
				row.High = row.Low;
			}
		}

		/// <summary>
		/// RefreshData makes the grid format its values again, so they are redrawn in the units of
		/// the new mode.
		/// </summary>
		private void chkMode_CheckedChanged(object sender, EventArgs e)
		{
			SetupView();
			grvMain.RefreshData();
		}

		/// <summary>
		/// Turns a stored double in internal units into display text. Heart rate, power and cadence
		/// are shown as whole numbers (N0), speed and gradient with one decimal (N1). Values that
		/// are not doubles are left to the editor's default formatting.
		/// </summary>
		private void repValue_FormatEditValue(object sender, ConvertEditValueEventArgs e)
		{
			if ((e.Value != null) && (e.Value is double))
			{
				e.Handled = true;
				double value = (double)e.Value;
				if ((zoneType == ZoneType.HeartRate) && chkMode.Checked)
				{
					e.Value = HeartRate.Convert(value, Units.InternalHeartRate, HeartRateUnits.Hrr, -1).ToString("N0");
				}
				else if (zoneType == ZoneType.HeartRate)
				{
					e.Value = HeartRate.Convert(value, Units.InternalHeartRate, heartRateUnits, -1).ToString("N0");
				}
				else if ((zoneType == ZoneType.Power) && chkMode.Checked)
				{
					e.Value = Power.Convert(value, Units.InternalPower, PowerUnits.Ftp, -1).ToString("N0");
				}
				else if (zoneType == ZoneType.Power)
				{
					e.Value = Power.Convert(value, Units.InternalPower, powerUnits, -1).ToString("N0");
				}
				else if (zoneType == ZoneType.Speed)
				{
					e.Value = Speed.Convert(value, Units.InternalSpeed, Context.Options.SpeedUnitsEx, -1).ToString("N1");
				}
				else if (zoneType == ZoneType.Cadence)
				{
					e.Value = Cadence.Convert(value, Units.InternalCadence, cadenceUnits, -1).ToString("N0");
				}
				else if (zoneType == ZoneType.Gradient)
				{
					e.Value = Gradient.Convert(value, Units.InternalGradient, gradientUnits, -1).ToString("N1");
				}
			}
		}

		/// <summary>
		/// Reverses the format handler and stores the typed number in internal units, choosing the
		/// units by the same type and mode rules. double.Parse uses the current culture and throws
		/// if the text is not a number.
		/// </summary>
		private void repValue_ParseEditValue(object sender, ConvertEditValueEventArgs e)
		{
			if ((e.Value != null) && (e.Value is string))
			{
				e.Handled = true;
				double value = double.Parse((string)e.Value);
				if ((zoneType == ZoneType.HeartRate) && chkMode.Checked)
				{
					e.Value = HeartRate.Convert(value, HeartRateUnits.Hrr, Units.InternalHeartRate, -1);
				}
				else if (zoneType == ZoneType.HeartRate)
				{
					e.Value = HeartRate.Convert(value, heartRateUnits, Units.InternalHeartRate, -1);
				}
				else if ((zoneType == ZoneType.Power) && chkMode.Checked)
				{
					e.Value = Power.Convert(value, PowerUnits.Ftp, Units.InternalPower, -1);
				}
				else if (zoneType == ZoneType.Power)
				{
					e.Value = Power.Convert(value, powerUnits, Units.InternalPower, -1);
				}
				else if (zoneType == ZoneType.Speed)
				{
					e.Value = Speed.Convert(value, Context.Options.SpeedUnitsEx, Units.InternalSpeed, -1);
				}
				else if (zoneType == ZoneType.Cadence)
				{
					e.Value = Cadence.Convert(value, cadenceUnits, Units.InternalCadence, -1);
				}
				else if (zoneType == ZoneType.Gradient)
				{
					e.Value = Gradient.Convert(value, gradientUnits, Units.InternalGradient, -1);
				}
			}
		}

		/// <summary>
		/// Converts the stored speed to a pace in seconds and shows it as minutes:seconds. Minutes
		/// come from TotalMinutes, so paces over an hour do not wrap. Example: 330 seconds gives
		/// 5.5 total minutes, cast to 5, and 30 seconds, shown as "05:30".
		/// </summary>
		private void repTime_FormatEditValue(object sender, ConvertEditValueEventArgs e)
		{
			if ((e.Value != null) && (e.Value is double))
			{
				double pace = Speed.Convert((double)e.Value, Units.InternalSpeed, Speed.UnitsToPace(Context.Options.SpeedUnitsEx), -1);
				TimeSpan time = TimeSpan.FromSeconds(pace);
				e.Value = String.Format("{0:00}:{1:00}", (int)time.TotalMinutes, time.Seconds);
				e.Handled = true;
			}
		}

		/// <summary>
		/// The editor mask allows only one or two minute digits, a colon and seconds 00–59, so the
		/// text splits into exactly two parts. Example: "05:30" gives 5 × 60 + 30 = 330 seconds,
		/// which is converted back to internal speed.
		/// </summary>
		private void repTime_ParseEditValue(object sender, ConvertEditValueEventArgs e)
		{
			if ((e.Value != null) && (e.Value is string))
			{
				string text = (string)e.Value;
				string[] sa = text.Split(new char[] { ':' });

				double m = double.Parse(sa[0]);
				double s = double.Parse(sa[1]);

				double pace = m * 60.0 + s;

				e.Value = Speed.Convert(pace, Speed.UnitsToPace(Context.Options.SpeedUnitsEx), Units.InternalSpeed, -1);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Nothing changes unless the user answers Yes, which is the default button.
		/// </summary>
		private void btnReset_Click(object sender, EventArgs e)
		{
			if (XtraMessageBox.Show(this, Global.Messages["ConfirmZonesReset"], Global.Strings["Confirmation"], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				switch (zoneType)
				{
					case ZoneType.HeartRate:
						ResetHeartRate();
						break;

					case ZoneType.Power:
						ResetPower();
						break;

					case ZoneType.Speed:
						ResetSpeed();
						break;

					case ZoneType.Cadence:
						ResetCadence();
						break;

					case ZoneType.Gradient:
						ResetGradient();
						break;
				}
			}
		}

		/// <summary>
		/// Each reset marks every zone in the current collection as deleted and then adds preset
		/// bands, each starting at the previous band's High. Gradient uses −90 to 90 percent in
		/// five bands.
		/// </summary>
		private void ResetGradient()
		{
			Session.Delete(data);
			data.Add(new Zone(Session, ZoneType.Gradient, 1, "Downhill", Gradient.Convert(-90, GradientUnits.Pct, Units.InternalGradient, -1), Gradient.Convert(-10, GradientUnits.Pct, Units.InternalGradient, -1), DefaultData.ZoneColor1));
			data.Add(new Zone(Session, ZoneType.Gradient, 2, "Descent", Gradient.Convert(-10, GradientUnits.Pct, Units.InternalGradient, -1), Gradient.Convert(-1, GradientUnits.Pct, Units.InternalGradient, -1), DefaultData.ZoneColor2));
			data.Add(new Zone(Session, ZoneType.Gradient, 3, "Flat", Gradient.Convert(-1, GradientUnits.Pct, Units.InternalGradient, -1), Gradient.Convert(1, GradientUnits.Pct, Units.InternalGradient, -1), DefaultData.ZoneColor3));
			data.Add(new Zone(Session, ZoneType.Gradient, 4, "Ascent", Gradient.Convert(1, GradientUnits.Pct, Units.InternalGradient, -1), Gradient.Convert(10, GradientUnits.Pct, Units.InternalGradient, -1), DefaultData.ZoneColor4));
			data.Add(new Zone(Session, ZoneType.Gradient, 5, "Uphill", Gradient.Convert(10, GradientUnits.Pct, Units.InternalGradient, -1), Gradient.Convert(90, GradientUnits.Pct, Units.InternalGradient, -1), DefaultData.ZoneColor6));
		}

		/// <summary>
		/// Cadence preset: five bands from 0 to 150 rpm.
		/// </summary>
		private void ResetCadence()
		{
			Session.Delete(data);
			data.Add(new Zone(Session, ZoneType.Cadence, 1, "Very Slow", Cadence.Convert(0, CadenceUnits.Rpm, Units.InternalCadence, -1), Cadence.Convert(50, CadenceUnits.Rpm, Units.InternalCadence, -1), DefaultData.ZoneColor1));
			data.Add(new Zone(Session, ZoneType.Cadence, 2, "Slow", Cadence.Convert(50, CadenceUnits.Rpm, Units.InternalCadence, -1), Cadence.Convert(75, CadenceUnits.Rpm, Units.InternalCadence, -1), DefaultData.ZoneColor2));
			data.Add(new Zone(Session, ZoneType.Cadence, 3, "Moderate", Cadence.Convert(75, CadenceUnits.Rpm, Units.InternalCadence, -1), Cadence.Convert(90, CadenceUnits.Rpm, Units.InternalCadence, -1), DefaultData.ZoneColor3));
			data.Add(new Zone(Session, ZoneType.Cadence, 4, "Fast", Cadence.Convert(90, CadenceUnits.Rpm, Units.InternalCadence, -1), Cadence.Convert(120, CadenceUnits.Rpm, Units.InternalCadence, -1), DefaultData.ZoneColor4));
			data.Add(new Zone(Session, ZoneType.Cadence, 5, "Very Fast", Cadence.Convert(120, CadenceUnits.Rpm, Units.InternalCadence, -1), Cadence.Convert(150, CadenceUnits.Rpm, Units.InternalCadence, -1), DefaultData.ZoneColor6));
		}

		/// <summary>
		/// Speed preset: five bands from 0 to 90 km/h, converted to internal speed.
		/// </summary>
		private void ResetSpeed()
		{
			Session.Delete(data);
			data.Add(new Zone(Session, ZoneType.Speed, 1, "Very Slow", Speed.Convert(0, SpeedUnits.Kmh, Units.InternalSpeed, -1), Speed.Convert(10, SpeedUnits.Kmh, Units.InternalSpeed, -1), DefaultData.ZoneColor1));
			data.Add(new Zone(Session, ZoneType.Speed, 2, "Slow", Speed.Convert(10, SpeedUnits.Kmh, Units.InternalSpeed, -1), Speed.Convert(20, SpeedUnits.Kmh, Units.InternalSpeed, -1), DefaultData.ZoneColor2));
			data.Add(new Zone(Session, ZoneType.Speed, 3, "Moderate", Speed.Convert(20, SpeedUnits.Kmh, Units.InternalSpeed, -1), Speed.Convert(35, SpeedUnits.Kmh, Units.InternalSpeed, -1), DefaultData.ZoneColor3));
			data.Add(new Zone(Session, ZoneType.Speed, 4, "Fast", Speed.Convert(35, SpeedUnits.Kmh, Units.InternalSpeed, -1), Speed.Convert(45, SpeedUnits.Kmh, Units.InternalSpeed, -1), DefaultData.ZoneColor4));
			data.Add(new Zone(Session, ZoneType.Speed, 5, "Very Fast", Speed.Convert(45, SpeedUnits.Kmh, Units.InternalSpeed, -1), Speed.Convert(90, SpeedUnits.Kmh, Units.InternalSpeed, -1), DefaultData.ZoneColor6));
		}

		/// <summary>
		/// Power preset: seven bands as percent of FTP, from 0 up to 200. The first Low is stored
		/// directly as 0 without conversion.
		/// </summary>
		private void ResetPower()
		{
			Session.Delete(data);
			data.Add(new Zone(Session, ZoneType.Power, 1, "Zone 1", Convert.ToDouble(0), Power.Convert(55, PowerUnits.Ftp, Units.InternalPower, -1), DefaultData.ZoneColor1));
			data.Add(new Zone(Session, ZoneType.Power, 2, "Zone 2", Power.Convert(55, PowerUnits.Ftp, Units.InternalPower, -1), Power.Convert(75, PowerUnits.Ftp, Units.InternalPower, -1), DefaultData.ZoneColor2));
			data.Add(new Zone(Session, ZoneType.Power, 3, "Zone 3", Power.Convert(75, PowerUnits.Ftp, Units.InternalPower, -1), Power.Convert(90, PowerUnits.Ftp, Units.InternalPower, -1), DefaultData.ZoneColor3));
			data.Add(new Zone(Session, ZoneType.Power, 4, "Zone 4", Power.Convert(90, PowerUnits.Ftp, Units.InternalPower, -1), Power.Convert(105, PowerUnits.Ftp, Units.InternalPower, -1), DefaultData.ZoneColor4));
			data.Add(new Zone(Session, ZoneType.Power, 5, "Zone 5", Power.Convert(105, PowerUnits.Ftp, Units.InternalPower, -1), Power.Convert(120, PowerUnits.Ftp, Units.InternalPower, -1), DefaultData.ZoneColor5));
			data.Add(new Zone(Session, ZoneType.Power, 6, "Zone 6", Power.Convert(120, PowerUnits.Ftp, Units.InternalPower, -1), Power.Convert(150, PowerUnits.Ftp, Units.InternalPower, -1), DefaultData.ZoneColor6));
			data.Add(new Zone(Session, ZoneType.Power, 7, "Zone 7", Power.Convert(150, PowerUnits.Ftp, Units.InternalPower, -1), Power.Convert(200, PowerUnits.Ftp, Units.InternalPower, -1), DefaultData.ZoneColor7));
		}

		/// <summary>
		/// Heart rate preset: five bands as percent of HRR, up to 100. The first Low is stored
		/// directly as 0 without conversion.
		/// </summary>
		private void ResetHeartRate()
		{
			Session.Delete(data);
			data.Add(new Zone(Session, ZoneType.HeartRate, 1, "Healthy", 0, HeartRate.Convert(60, HeartRateUnits.Hrr, Units.InternalHeartRate, -1), DefaultData.ZoneColor1));
			data.Add(new Zone(Session, ZoneType.HeartRate, 2, "Recovery", HeartRate.Convert(60, HeartRateUnits.Hrr, Units.InternalHeartRate, -1), HeartRate.Convert(70, HeartRateUnits.Hrr, Units.InternalHeartRate, -1), DefaultData.ZoneColor2));
			data.Add(new Zone(Session, ZoneType.HeartRate, 3, "Aerobic", HeartRate.Convert(70, HeartRateUnits.Hrr, Units.InternalHeartRate, -1), HeartRate.Convert(80, HeartRateUnits.Hrr, Units.InternalHeartRate, -1), DefaultData.ZoneColor3));
			data.Add(new Zone(Session, ZoneType.HeartRate, 4, "Anaerobic", HeartRate.Convert(80, HeartRateUnits.Hrr, Units.InternalHeartRate, -1), HeartRate.Convert(90, HeartRateUnits.Hrr, Units.InternalHeartRate, -1), DefaultData.ZoneColor4));
			data.Add(new Zone(Session, ZoneType.HeartRate, 5, "Redline", HeartRate.Convert(90, HeartRateUnits.Hrr, Units.InternalHeartRate, -1), HeartRate.Convert(100, HeartRateUnits.Hrr, Units.InternalHeartRate, -1), DefaultData.ZoneColor6));
		}

		/// <summary>
		/// Options are stored per zone type under keys such as "ZonesView.Power.Breakdown".
		/// Breakdown defaults to checked and mode defaults to unchecked when no value can be read.
		/// </summary>
		protected override void OnLoadOptions()
		{
			string key = String.Format("ZonesView.{0}.Breakdown", zoneType.ToString());
			chkBreakdown.Checked = Context.Options[key, false].ToBool(true);

			if ((zoneType == ZoneType.HeartRate) || (zoneType == ZoneType.Power))
			{
				key = String.Format("ZonesView.{0}.Mode", zoneType.ToString());
				chkMode.Checked = Context.Options[key, true].ToBool(false);
			}
		}

		/// <summary>
		/// Saves the checkbox states as "True"/"False" text under the same keys that OnLoadOptions
		/// reads, then persists the options.
		/// </summary>
		protected override void OnSaveOptions()
		{
			string key = String.Format("ZonesView.{0}.Breakdown", zoneType.ToString());
			Context.Options[key, false].Value = chkBreakdown.Checked.ToString();

			if ((zoneType == ZoneType.HeartRate) || (zoneType == ZoneType.Power))
			{
				key = String.Format("ZonesView.{0}.Mode", zoneType.ToString());
				Context.Options[key, true].Value = chkMode.Checked.ToString();
			}

			Context.Options.SaveChanges();
		}

		#region - Public Methods -----------------------------

		/// <summary>
		/// The project's zones are used only when a current project exists and useDefault is false;
		/// otherwise the project-less default zones of this type are used. Default zones are shown
		/// read-only, with the add, remove and reset buttons disabled.
		/// </summary>
		public void FilterData(bool useDefault)
		{
			Project project = Context.GetCurrentProject(Session);

			CriteriaOperator filter;
			if (project != null && !useDefault)
			{
				filter =
					new BinaryOperator("Type", zoneType) &
					new BinaryOperator("Project", Context.GetCurrentProject(Session));
			}
			else
			{
				filter =
					new BinaryOperator("Type", zoneType) &
					new NullOperator("Project");
			}

			// Criteria are compared as text and assigned only when they differ, so calling
			// FilterData again with the same filter leaves the loaded collection alone.
			if (data.Criteria == null || filter.ToString() != data.Criteria.ToString())
			{
				data.Criteria = filter;
			}

			btnAdd.Enabled =
			btnRemove.Enabled =
			btnReset.Enabled = !useDefault;

			grvMain.OptionsBehavior.Editable = !useDefault;
		}

		/// <summary>
		/// Writes the zones Reset makes, of every type, as the default zones (of no project): what a new data file gets (Datafile).
		/// </summary>
		public static void CreateDefaultZones(UnitOfWork session)
		{
			// Each value of the ZoneType enum gets a temporary page. FilterData(true) points that
			// page at the project-less zones before its reset replaces them.
			foreach (ZoneType type in Enum.GetValues(typeof(ZoneType)))
			{
				// Disposing the page disposes its collection, but the new zones are already in the
				// shared session.
				using (ZonesPage page = new ZonesPage(session, type))
				{
					page.FilterData(true);
					switch (type)
					{
						case ZoneType.HeartRate: page.ResetHeartRate(); break;
						case ZoneType.Power: page.ResetPower(); break;
						case ZoneType.Speed: page.ResetSpeed(); break;
						case ZoneType.Cadence: page.ResetCadence(); break;
						case ZoneType.Gradient: page.ResetGradient(); break;
					}
				}
			}
			// A single commit at the end writes all the types' defaults together.
			session.CommitChanges();
		}

		#endregion

		#region - Designer -----------------------------------

		/// <summary>
		/// Binds five grid columns to Zone's No, Name, Low, High and Color. Low and High share the
		/// numeric value editor. Names are limited to 32 characters, colours are stored as
		/// integers, and the pace editor's regex mask is what guarantees the m:ss format the pace
		/// parser expects.
		/// </summary>
		private void InitializeComponent()
		{
			this.grdMain = new DevExpress.XtraGrid.GridControl();
			this.grvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLow = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colHigh = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colColor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			this.repTime = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
			this.chkBreakdown = new DevExpress.XtraEditors.CheckEdit();
			this.chkMode = new DevExpress.XtraEditors.CheckButton();
			this.btnReset = new DevExpress.XtraEditors.SimpleButton();
			this.repName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grvMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBreakdown.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repName)).BeginInit();
			this.SuspendLayout();
			// 
			// grdMain
			// 
			this.grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grdMain.Location = new System.Drawing.Point(16, 16);
			this.grdMain.MainView = this.grvMain;
			this.grdMain.Name = "grdMain";
			this.grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repColor,
            this.repValue,
            this.repTime,
            this.repName});
			this.grdMain.Size = new System.Drawing.Size(260, 188);
			this.grdMain.TabIndex = 0;
			this.grdMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvMain});
			// 
			// grvMain
			// 
			this.grvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNo,
            this.colName,
            this.colLow,
            this.colHigh,
            this.colColor});
			this.grvMain.GridControl = this.grdMain;
			this.grvMain.Name = "grvMain";
			this.grvMain.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.grvMain.OptionsCustomization.AllowColumnMoving = false;
			this.grvMain.OptionsCustomization.AllowFilter = false;
			this.grvMain.OptionsCustomization.AllowGroup = false;
			this.grvMain.OptionsCustomization.AllowQuickHideColumns = false;
			this.grvMain.OptionsCustomization.AllowSort = false;
			this.grvMain.OptionsLayout.LayoutVersion = "1";
			this.grvMain.OptionsMenu.EnableColumnMenu = false;
			this.grvMain.OptionsMenu.EnableFooterMenu = false;
			this.grvMain.OptionsMenu.EnableGroupPanelMenu = false;
			this.grvMain.OptionsMenu.ShowAutoFilterRowItem = false;
			this.grvMain.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.grvMain.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.grvMain.OptionsMenu.ShowGroupSummaryEditorItem = true;
			this.grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.grvMain.OptionsView.EnableAppearanceEvenRow = true;
			this.grvMain.OptionsView.ShowDetailButtons = false;
			this.grvMain.OptionsView.ShowGroupPanel = false;
			this.grvMain.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
			this.grvMain.OptionsView.ShowIndicator = false;
			this.grvMain.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
			this.grvMain.OptionsView.ShowViewCaption = true;
			this.grvMain.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.grvMain_CustomDrawCell);
			this.grvMain.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.grvMain_CustomRowCellEdit);
			this.grvMain.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.grvMain_ShowingEditor);
			this.grvMain.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.grvMain_CellValueChanged);
			// 
			// colNo
			// 
			this.colNo.FieldName = "No";
			this.colNo.Name = "colNo";
			this.colNo.OptionsColumn.AllowEdit = false;
			this.colNo.OptionsColumn.FixedWidth = true;
			this.colNo.Visible = true;
			this.colNo.VisibleIndex = 0;
			this.colNo.Width = 40;
			// 
			// colName
			// 
			this.colName.ColumnEdit = this.repName;
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			this.colName.Visible = true;
			this.colName.VisibleIndex = 1;
			this.colName.Width = 74;
			// 
			// colLow
			// 
			this.colLow.ColumnEdit = this.repValue;
			this.colLow.FieldName = "Low";
			this.colLow.Name = "colLow";
			this.colLow.Visible = true;
			this.colLow.VisibleIndex = 2;
			this.colLow.Width = 48;
			// 
			// repValue
			// 
			this.repValue.AutoHeight = false;
			this.repValue.Name = "repValue";
			this.repValue.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repValue_ParseEditValue);
			this.repValue.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repValue_FormatEditValue);
			// 
			// colHigh
			// 
			this.colHigh.ColumnEdit = this.repValue;
			this.colHigh.FieldName = "High";
			this.colHigh.Name = "colHigh";
			this.colHigh.Visible = true;
			this.colHigh.VisibleIndex = 3;
			this.colHigh.Width = 48;
			// 
			// colColor
			// 
			this.colColor.ColumnEdit = this.repColor;
			this.colColor.FieldName = "Color";
			this.colColor.Name = "colColor";
			this.colColor.OptionsColumn.FixedWidth = true;
			this.colColor.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
			this.colColor.Visible = true;
			this.colColor.VisibleIndex = 4;
			this.colColor.Width = 48;
			// 
			// repColor
			// 
			this.repColor.AutoHeight = false;
			this.repColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repColor.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.repColor.Name = "repColor";
			this.repColor.StoreColorAsInteger = true;
			// 
			// repTime
			// 
			this.repTime.AutoHeight = false;
			this.repTime.Mask.EditMask = "\\d?\\d:[0-5]\\d";
			this.repTime.Mask.IgnoreMaskBlank = false;
			this.repTime.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.repTime.Mask.PlaceHolder = '0';
			this.repTime.Name = "repTime";
			this.repTime.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repTime_ParseEditValue);
			this.repTime.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repTime_FormatEditValue);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.Location = new System.Drawing.Point(280, 16);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(72, 24);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "-";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemove.Location = new System.Drawing.Point(280, 44);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(72, 24);
			this.btnRemove.TabIndex = 2;
			this.btnRemove.Text = "-";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// chkBreakdown
			// 
			this.chkBreakdown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkBreakdown.EditValue = true;
			this.chkBreakdown.Location = new System.Drawing.Point(16, 208);
			this.chkBreakdown.Name = "chkBreakdown";
			this.chkBreakdown.Properties.Caption = "-";
			this.chkBreakdown.Size = new System.Drawing.Size(256, 19);
			this.chkBreakdown.TabIndex = 5;
			// 
			// chkMode
			// 
			this.chkMode.AllowFocus = false;
			this.chkMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.chkMode.Location = new System.Drawing.Point(280, 180);
			this.chkMode.Name = "chkMode";
			this.chkMode.Size = new System.Drawing.Size(72, 24);
			this.chkMode.TabIndex = 4;
			this.chkMode.Text = "-";
			this.chkMode.CheckedChanged += new System.EventHandler(this.chkMode_CheckedChanged);
			// 
			// btnReset
			// 
			this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnReset.Location = new System.Drawing.Point(280, 100);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(72, 24);
			this.btnReset.TabIndex = 3;
			this.btnReset.Text = "-";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// repName
			// 
			this.repName.AutoHeight = false;
			this.repName.MaxLength = 32;
			this.repName.Name = "repName";
			// 
			// ZonesPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkMode);
			this.Controls.Add(this.chkBreakdown);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.grdMain);
			this.Name = "ZonesPage";
			this.Load += new System.EventHandler(this.ZonesPage_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grvMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBreakdown.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repName)).EndInit();
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl grdMain;
		private DevExpress.XtraGrid.Views.Grid.GridView grvMain;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraEditors.SimpleButton btnRemove;
		private DevExpress.XtraGrid.Columns.GridColumn colNo;
		private DevExpress.XtraGrid.Columns.GridColumn colLow;
		private DevExpress.XtraGrid.Columns.GridColumn colColor;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colHigh;
		private DevExpress.XtraEditors.CheckEdit chkBreakdown;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repColor;
		private DevExpress.XtraEditors.CheckButton chkMode;
		private DevExpress.XtraEditors.SimpleButton btnReset;
		/// <summary>
		/// Numeric editor for Low and High. Its format and parse handlers do the unit conversion.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repValue;
		/// <summary>
		/// Pace editor, not bound to any column. CustomRowCellEdit assigns it per cell for speed
		/// zones when pace display is on.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTime;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repName;

		#endregion

	}
}
