/*
 * Holds a value in internal units while the user sees and types it in the units chosen in
 * Context.Options. The repository item registers the editor with the DevExpress editor registry.
 * Setting FormatterType picks the display and edit formatters, or a pace mask, for one quantity.
 * The ParseEditValue handler turns typed text into internal units, and the FormatEditValue handler
 * turns stored doubles back for showing and editing. Both handlers branch on FormatterType,
 * UseBaseUnits and the current options, so those must be set to match before values flow through.
 */
using System.ComponentModel;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using System;

namespace TomShane.Velratec
{
	public class UnitsEdit : TextEditEx
	{
		static UnitsEdit()
		{
			// Calling the registration from the static constructor makes the editor type known to
			// the registry before the first instance is built.
			RepositoryItemUnitsEdit.RegisterUnitsEdit();
		}

		public override string EditorTypeName { get { return "UnitsEdit"; } }

		/// <summary>
		/// Exposes the settings as the derived repository item type; Content serialization makes
		/// the designer write out its members rather than the object itself.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemUnitsEdit Properties { get { return base.Properties as RepositoryItemUnitsEdit; } }

		public UnitsEdit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Repository item that holds the units settings and the conversion handlers; the attribute
	/// names the static method the designer calls to register it.
	/// </summary>
	[UserRepositoryItem("RegisterUnitsEdit")]
	public class RepositoryItemUnitsEdit : RepositoryItemButtonEdit
	{
		public const string EditorName = "UnitsEdit";
		public override string EditorTypeName { get { return EditorName; } }

		static RepositoryItemUnitsEdit()
		{
			RegisterUnitsEdit();
		}

		public static void RegisterUnitsEdit()
		{
			// Ties the editor name to the editor class, this repository item, and the ButtonEdit
			// view info, painter and accessibility types.
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName,
				typeof(UnitsEdit), typeof(RepositoryItemUnitsEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true, null, typeof(DevExpress.Accessibility.ButtonEditAccessible)));
		}

		private DevExpress.XtraEditors.Mask.MaskProperties normalMask = new DevExpress.XtraEditors.Mask.MaskProperties();

		public RepositoryItemUnitsEdit()
		{
			// The conversion handlers are attached in the constructor, so every instance converts
			// values, including instances filled by Assign.
			this.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(RepositoryItemUnitsEdit_ParseEditValue);
			this.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(RepositoryItemUnitsEdit_FormatEditValue);
		}

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			try
			{
				base.Assign(item);
				RepositoryItemUnitsEdit source = item as RepositoryItemUnitsEdit;
				if (source == null)
					return;
				// useBaseUnits is copied first because assigning FormatterType through its setter
				// rebuilds the formatters, and the Power and HeartRate ones read useBaseUnits.
				useBaseUnits = source.useBaseUnits;
				FormatterType = source.formatterType;
			}
			finally
			{
				EndUpdate();
			}
		}

		private FormatterType formatterType;

		private bool useBaseUnits;

		public bool UseBaseUnits
		{
			get
			{
				return useBaseUnits;
			}
			set
			{
				useBaseUnits = value;
				// Rerunning the FormatterType setter rebuilds the formatters so that Power and
				// HeartRate pick up the new flag; the other types are rebuilt unchanged.
				FormatterType = formatterType;
			}
		}

		public FormatterType FormatterType
		{
			get
			{
				return formatterType;
			}
			set
			{
				formatterType = value;
				// Each assignment first resets the mask to none and the edit format to two
				// decimals, so a case that does not override them keeps these defaults.
				Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
				EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
				EditFormat.FormatString = "{0:N2}";
				switch (formatterType)
				{
					case FormatterType.Distance:
						DisplayFormat.Format = new DistanceFormatter(false);
						EditFormat.Format = new DistanceFormatter(false, false);
						break;
					case FormatterType.Hours:
						// Hours shows one decimal with a localized suffix and edits with one
						// decimal; the parse and format handlers pass its value through
						// unconverted.
						DisplayFormat.Format = new SimpleFormater(1, " " + Global.Strings["Format.Hours"]);
						EditFormat.FormatString = "{0:N1}";
						break;
					case FormatterType.Energy:
						DisplayFormat.Format = new EnergyFormatter(false);
						EditFormat.Format = new EnergyFormatter(false, false);
						break;
					case FormatterType.Elevation:
						DisplayFormat.Format = new ElevationFormatter(false);
						EditFormat.Format = new ElevationFormatter(false, false);
						break;
					case FormatterType.Gradient:
						DisplayFormat.Format = new GradientFormatter(false);
						EditFormat.Format = new GradientFormatter(false, false);
						break;
					case FormatterType.Temperature:
						DisplayFormat.Format = new TemperatureFormatter(false);
						EditFormat.Format = new TemperatureFormatter(false, false);
						break;
					case FormatterType.HeartRate:
						DisplayFormat.Format = new HeartRateFormatter(false, true, useBaseUnits);
						EditFormat.Format = new HeartRateFormatter(false, false, useBaseUnits);
						break;
					case FormatterType.Cadence:
						DisplayFormat.Format = new CadenceFormatter(false);
						EditFormat.Format = new CadenceFormatter(false, false);
						break;
					case FormatterType.Power:
						DisplayFormat.Format = new PowerFormatter(false, true, useBaseUnits);
						EditFormat.Format = new PowerFormatter(false, false, useBaseUnits);
						break;
					case FormatterType.Weight:
						DisplayFormat.Format = new WeightFormatter(false);
						EditFormat.Format = new WeightFormatter(false, false);
						break;
					case FormatterType.Height:
						DisplayFormat.Format = new HeightFormatter(false);
						EditFormat.Format = new HeightFormatter(false, false);
						break;
					case FormatterType.Time:
						DisplayFormat.Format = new TimeFormatter();
						EditFormat.Format = new TimeFormatter();
						break;
					case FormatterType.Speed:
						// DisplayPace is read once here, while the handlers read it on every call.
						// In pace mode only a mask is set: the regular expression accepts one or
						// two minute digits and seconds 00 to 59, such as 5:30 or 12:05.
						if (Context.Options.DisplayPace)
						{
							Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
							Mask.EditMask = "\\d?\\d:[0-5]\\d";
							Mask.IgnoreMaskBlank = true;
							Mask.PlaceHolder = '0';
						}
						else
						{
							DisplayFormat.Format = new SpeedFormatter(false);
							EditFormat.Format = new SpeedFormatter(false, false);
						}
						break;
					case FormatterType.Integer:
						// Integer shows and edits whole numbers with no unit suffix.
						DisplayFormat.Format = new SimpleFormater(0, "");
						EditFormat.FormatString = "{0:N0}";
						break;
				}
			}
		}

		private bool IsDouble(object value)
		{
			double i;
			// The cast assumes a string; ProcessParseEditValue checks the type before calling.
			return  double.TryParse((string) value, out i);
		}

		private bool IsTimeSpan(object value)
		{
			TimeSpan i;
			return TimeSpan.TryParse((string) value, out i);
		}

		private void ProcessParseEditValue(DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if (e.Value != null && e.Value is string)
			{
				// Text is converted when it parses as a number, or as a time span for Time or for
				// Speed in pace mode; any other text is left unhandled for the editor's default
				// parsing.
				if (IsDouble(e.Value) || (IsTimeSpan(e.Value) && (formatterType == FormatterType.Time || (formatterType == FormatterType.Speed && Context.Options.DisplayPace))))
				{
					switch (formatterType)
					{
						case FormatterType.Distance:
							// Each case converts from the unit selected in the options into the
							// internal unit that the stored value uses.
							e.Value = Length.Convert(Double.Parse((string)e.Value), Context.Options.DistanceUnits, Units.InternalDistance);
							break;
						case FormatterType.Time:
							// Time text is read as a TimeSpan and stored as seconds, so 1:30
							// parses as one hour thirty minutes and becomes 5400.
							e.Value = TimeSpan.Parse((string)e.Value).TotalSeconds;
							break;
						case FormatterType.Energy:
							e.Value = Energy.Convert(Double.Parse((string)e.Value), Context.Options.EnergyUnits, Units.InternalEnergy);
							break;
						case FormatterType.Elevation:
							e.Value = Length.Convert(Double.Parse((string)e.Value), Context.Options.ElevationUnits, Units.InternalElevation);
							break;
						case FormatterType.Gradient:
							e.Value = Gradient.Convert(Double.Parse((string)e.Value), Context.Options.GradientUnits, Units.InternalGradient);
							break;
						case FormatterType.Temperature:
							e.Value = Temperature.Convert(Double.Parse((string)e.Value), Context.Options.TemperatureUnits, Units.InternalTemperature);
							break;
						case FormatterType.Cadence:
							e.Value = Cadence.Convert(Double.Parse((string)e.Value), Context.Options.CadenceUnits, Units.InternalCadence);
							break;
						case FormatterType.Weight:
							e.Value = Weight.Convert(Double.Parse((string)e.Value), Context.Options.WeightUnits, Units.InternalWeight);
							break;
						case FormatterType.Height:
							// Height uses the elevation units and the internal elevation unit, the
							// same conversion as Elevation.
							e.Value = Length.Convert(Double.Parse((string)e.Value), Context.Options.ElevationUnits, Units.InternalElevation);
							break;
						case FormatterType.Hours:
							e.Value = e.Value;
							break;
						case FormatterType.Power:
							// With UseBaseUnits set, the text is taken as watts whatever unit the
							// options select; HeartRate does the same with beats per minute.
							e.Value = useBaseUnits ? Power.Convert(Double.Parse((string)e.Value), PowerUnits.W, Units.InternalPower) : Power.Convert(Double.Parse((string)e.Value), Context.Options.PowerUnits, Units.InternalPower);
							break;
						case FormatterType.HeartRate:
							e.Value = useBaseUnits ? HeartRate.Convert(Double.Parse((string)e.Value), HeartRateUnits.Bpm, Units.InternalHeartRate) : HeartRate.Convert(Double.Parse((string)e.Value), Context.Options.HeartRateUnits, Units.InternalHeartRate);
							break;
						case FormatterType.Speed:
							if (Context.Options.DisplayPace)
							{
								string val = (string)e.Value;
								// Pace text is split on the colon into minutes and seconds, so
								// 5:30 gives 5 * 60 + 30 = 330 seconds. That figure is converted
								// from the pace unit matching the speed unit into internal speed.
								string[] vals = val.Split(':');
								Double min = Double.Parse(vals[0]);
								Double sec = Double.Parse(vals[1]);
								e.Value = Speed.Convert((min * 60 + sec), Speed.UnitsToPace(Context.Options.SpeedUnits), Units.InternalSpeed);
							}
							else
							{
								e.Value = Speed.Convert(Double.Parse((string)e.Value), Context.Options.SpeedUnits, Units.InternalSpeed);
							}
							break;
					}
					// Marking the event handled makes the editor keep the converted value instead
					// of parsing the text itself.
					e.Handled = true;
				}
			}
		}

		void ProcessFormatEditValue(DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			// Only double values are converted; values of other types pass through unhandled.
			if (e.Value != null && e.Value is double)
			{
				switch (formatterType)
				{
					case FormatterType.Distance:
						e.Value = Length.Convert((double)e.Value, Units.InternalDistance, Context.Options.DistanceUnits);
						break;
					case FormatterType.Time:
						// Stored seconds are handed on as a TimeSpan.
						e.Value = TimeSpan.FromSeconds((double)e.Value);
						break;
					case FormatterType.Energy:
						e.Value = Energy.Convert((double)e.Value, Units.InternalEnergy, Context.Options.EnergyUnits);
						break;
					case FormatterType.Elevation:
						e.Value = Length.Convert((double)e.Value, Units.InternalElevation, Context.Options.ElevationUnits);
						break;
					case FormatterType.Gradient:
						e.Value = Gradient.Convert((double)e.Value, Units.InternalGradient, Context.Options.GradientUnits);
						break;
					case FormatterType.Temperature:
						e.Value = Temperature.Convert((double)e.Value, Units.InternalTemperature, Context.Options.TemperatureUnits);
						break;
					case FormatterType.Cadence:
						e.Value = Cadence.Convert((double)e.Value, Units.InternalCadence, Context.Options.CadenceUnits);
						break;
					case FormatterType.Height:
						e.Value = Length.Convert((double)e.Value, Units.InternalElevation, Context.Options.ElevationUnits);
						break;
					case FormatterType.Weight:
						e.Value = Weight.Convert((double)e.Value, Units.InternalWeight, Context.Options.WeightUnits);
						break;
					case FormatterType.Hours:
						e.Value = e.Value;
						break;
					case FormatterType.Power:
						e.Value = useBaseUnits ? Power.Convert((double)e.Value, Units.InternalPower, PowerUnits.W) : Power.Convert((double)e.Value, Units.InternalPower, Context.Options.PowerUnits);
						break;
					case FormatterType.HeartRate:
						e.Value = useBaseUnits ? HeartRate.Convert((double)e.Value, Units.InternalHeartRate, HeartRateUnits.Bpm) : HeartRate.Convert((double)e.Value, Units.InternalHeartRate, Context.Options.HeartRateUnits);
						break;
					case FormatterType.Speed:
						if (Context.Options.DisplayPace)
						{
							double d = Speed.Convert((double)e.Value, Units.InternalSpeed, Speed.UnitsToPace(Context.Options.SpeedUnits));
							TimeSpan ts = TimeSpan.FromSeconds(d);
							// Pace seconds are written as whole minutes and seconds: 4530 seconds
							// has TotalMinutes 75.5, truncated to 75, and Seconds 30, giving
							// 75:30, the shape the pace mask accepts.
							e.Value = String.Format("{0:00}:{1:00}", (int)ts.TotalMinutes, ts.Seconds);
						}
						else
						{
							e.Value = Speed.Convert((double)e.Value, Units.InternalSpeed, Context.Options.SpeedUnits);
						}
						break;
				}
				e.Handled = true;
			}
		}

		private void RepositoryItemUnitsEdit_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			// Both event handlers only forward to the processing methods, which do the unit
			// conversion.
			ProcessFormatEditValue(e);
		}

		private void RepositoryItemUnitsEdit_ParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			ProcessParseEditValue(e);
		}
	}
}
