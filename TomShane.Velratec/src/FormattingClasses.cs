/*
 * Turns stored numeric readings into display strings for the user's chosen units. Each measurement
 * formatter overrides Format from UnitsFormatter. A Double or Decimal argument is taken to be in
 * the matching Units.Internal* unit. It is converted into the unit picked in Context.Options when
 * ConvertValue is set, printed with a fixed number of decimals, and followed by the unit label
 * when DisplayUnits is set. Any other argument type goes to base.Format. Options are read on every
 * call, so a change of units shows on the next format without rebuilding the formatter.
 * EnumFormatter, SimpleFormater and PositionFormatter use the same hook for enum lookups, plain
 * numbers and coordinates.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using TomShane.Velratec.Model;
using TomShane.Velratec.Core;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace TomShane.Velratec
{
	#region Class DistanceFormatter

	/// <summary>
	/// Prints distances with two decimals in the distance unit chosen in the options.
	/// </summary>
	class DistanceFormatter : UnitsFormatter
	{
		public DistanceFormatter(bool convertValue)
			: base(convertValue)
		{
		}

		public DistanceFormatter(bool convertValue, bool displayUnits)
			: base(convertValue, displayUnits)
		{
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is Double || arg is Decimal)
			{
				double value = Convert.ToDouble(arg);
				// The label starts with a space so the number and unit stay apart; with
				// DisplayUnits off it is empty and TrimEnd leaves just the number.
				string units = this.DisplayUnits ? String.Format(" {0}", Units.ToString((LengthUnits)Context.Options.DistanceUnits)) : "";

				// String.Format without a provider uses the current culture, so N2 rounds and adds
				// group separators: a converted 1234.567 prints as 1,234.57 under an English
				// culture. Without ConvertValue the number is printed unconverted, so the caller
				// must pass a value already in the display unit for the label to match.
				if (ConvertValue) return String.Format("{0:N2}{1}", Length.Convert(value, Units.InternalDistance, Context.Options.DistanceUnits), units).TrimEnd();
				return String.Format("{0:N2}{1}", value, units).TrimEnd();
			}
			// Arguments that are not Double or Decimal fall back to the UnitsFormatter handling.
			return base.Format(format, arg, formatProvider);
		}
	}

	#endregion

	#region Class DistanceFormatterEx

	/// <summary>
	/// Variant for longer distances. Metric settings (M, Km, Cm) are shown in Km and every other
	/// setting in Mi, always with one decimal.
	/// </summary>
	class DistanceFormatterEx : UnitsFormatter
	{
		public DistanceFormatterEx(bool convertValue)
			: base(convertValue)
		{
		}

		public DistanceFormatterEx(bool convertValue, bool displayUnits)
			: base(convertValue, displayUnits)
		{
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			// Collapses the user's distance unit to a coarse one, so a centimetre setting still
			// reads in kilometres here.
			LengthUnits units = (Context.Options.DistanceUnits == LengthUnits.M || Context.Options.DistanceUnits == LengthUnits.Km || Context.Options.DistanceUnits == LengthUnits.Cm ? LengthUnits.Km : LengthUnits.Mi);
	
			if (arg is Double || arg is Decimal)
			{
				double value = Convert.ToDouble(arg);
				string s = this.DisplayUnits ? String.Format(" {0}", Units.ToString(units)) : "";

				if (ConvertValue) return String.Format("{0:N1}{1}", Length.Convert(value, Units.InternalDistance, units), s).TrimEnd();
				return String.Format("{0:N1}{1}", value, s).TrimEnd();
			}
			return base.Format(format, arg, formatProvider);
		}
	}
	
	#endregion

	#region Class EnergyFormatter
	
	class EnergyFormatter : UnitsFormatter
	{
		public EnergyFormatter(bool convertValue)
			: base(convertValue)
		{
		}

		public EnergyFormatter(bool convertValue, bool displayUnits)
			: base(convertValue, displayUnits)
		{
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is Double || arg is Decimal)
			{
				double value = Convert.ToDouble(arg);
				// Energy uses whole-number precision (N0), so 512.6 prints as 513.
				string units = this.DisplayUnits ? String.Format(" {0}", Units.ToString(Context.Options.EnergyUnits)) : "";

				if (ConvertValue) return String.Format("{0:N0}{1}", Energy.Convert(value, Units.InternalEnergy, Context.Options.EnergyUnits), units).TrimEnd();
				return String.Format("{0:N0}{1}", value, units).TrimEnd();
			}
			return base.Format(format, arg, formatProvider);
		}
	}

	#endregion

	#region Class CadenceFormatter

	class CadenceFormatter : UnitsFormatter
	{
		public CadenceFormatter(bool convertValue)
			: base(convertValue)
		{
		}

		public CadenceFormatter(bool convertValue, bool displayUnits)
			: base(convertValue, displayUnits)
		{
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is Double || arg is Decimal)
			{
				double value = Convert.ToDouble(arg);
				// Rpm readings are whole numbers, while any other cadence unit keeps one decimal.
				string s = (Context.Options.CadenceUnits == CadenceUnits.Rpm) ? "{0:N0}{1}" : "{0:N1}{1}";
				string units = this.DisplayUnits ? String.Format(" {0}", Units.ToString(Context.Options.CadenceUnits)) : "";

				if (ConvertValue) return String.Format(s, Cadence.Convert(value, Units.InternalCadence, Context.Options.CadenceUnits), units).TrimEnd();
				return String.Format(s, value, units).TrimEnd();
			}
			return base.Format(format, arg, formatProvider);
		}
	}

	#endregion

	#region Class SpeedFormatter

	class SpeedFormatter : UnitsFormatter
	{
		public SpeedFormatter(bool convertValue)
			: base(convertValue)
		{
		}

		public SpeedFormatter(bool convertValue, bool displayUnits)
			: base(convertValue, displayUnits)
		{
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is Double || arg is Decimal)
			{
				double value = Convert.ToDouble(arg);
				
				// Pace mode replaces the speed number entirely; the Zone unit is excluded and
				// falls through to the ordinary speed output.
				if(Context.Options.DisplayPace && Context.Options.SpeedUnits != SpeedUnits.Zone)
				{
					// The internal speed is converted into the pace unit, and the result is taken
					// as a number of seconds. This path converts whatever ConvertValue says and
					// never appends a label.
					value = Speed.Convert(value, Units.InternalSpeed, Speed.UnitsToPace(Context.Options.SpeedUnits));
					var pace = TimeSpan.FromSeconds(value);
					// Minutes come from TotalMinutes truncated, so paces of an hour or more keep
					// counting up. For example, 330 s is 5.5 min and prints 05:30, and 3900 s
					// prints 65:00.
					return String.Format("{0:00}:{1:00}", (int)pace.TotalMinutes, pace.Seconds);
				}
				
				string units = this.DisplayUnits ? String.Format(" {0}", Units.ToString(Context.Options.SpeedUnits)) : "";

				if (ConvertValue) return String.Format("{0:N1}{1}", Speed.Convert(value, Units.InternalSpeed, Context.Options.SpeedUnits), units).TrimEnd();
				return String.Format("{0:N1}{1}", value, units).TrimEnd();
			}
			return base.Format(format, arg, formatProvider);
		}
	}

	#endregion

	#region Class TimeFormatter

	/// <summary>
	/// Accepts either a TimeSpan or a number of seconds and hands both to Time.FormatTime; no unit
	/// conversion or label applies.
	/// </summary>
	class TimeFormatter : UnitsFormatter
	{
		public TimeFormatter() { }

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is TimeSpan)
			{
				return TomShane.Velratec.Time.FormatTime((TimeSpan)arg);
			}
			else if (arg is Double || arg is Decimal)
			{
				// A number is read as seconds, e.g. 90.5 becomes a TimeSpan of 1 minute 30.5
				// seconds before formatting.
				return TomShane.Velratec.Time.FormatTime(TimeSpan.FromSeconds(Convert.ToDouble(arg)));
			}

			return base.Format(format, arg, formatProvider);
		}
	}

	#endregion

	#region Class ElevationFormatter

	class ElevationFormatter : UnitsFormatter
	{
		public ElevationFormatter(bool convertValue)
			: base(convertValue)
		{
		}

		public ElevationFormatter(bool convertValue, bool displayUnits)
			: base(convertValue, displayUnits)
		{
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is Double || arg is Decimal)
			{
				double value = 0;

				// The type test above guarantees a Decimal or a Double, so one of these two
				// conversions always applies and the direct unbox cannot fail.
				if (arg is Decimal) value = Decimal.ToDouble((Decimal)arg);
				else value = (double)arg;

				string units = this.DisplayUnits ? String.Format(" {0}", Units.ToString((LengthUnits)Context.Options.ElevationUnits)) : "";

				// Elevation prints whole units, e.g. 123.6 shows as 124.
				if (ConvertValue) return String.Format("{0:N0}{1}", Length.Convert(value, Units.InternalElevation, Context.Options.ElevationUnits), units).TrimEnd();
				return String.Format("{0:N0}{1}", value, units).TrimEnd();
			}
			return base.Format(format, arg, formatProvider);
		}
	}

	#endregion

	#region Class GradientFormatter

	class GradientFormatter : UnitsFormatter
	{
		public GradientFormatter(bool convertValue)
			: base(convertValue)
		{
		}

		public GradientFormatter(bool convertValue, bool displayUnits)
			: base(convertValue, displayUnits)
		{
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is Double || arg is Decimal)
			{
				double value = 0;

				if (arg is Decimal) value = Decimal.ToDouble((Decimal)arg);
				else value = (double)arg;
				
				// Percent is written straight after the number; other gradient units get a
				// separating space. The label has no leading space of its own, so the space lives
				// in the pattern, and TrimEnd removes it when DisplayUnits is off.
				string s = (Context.Options.GradientUnits == GradientUnits.Pct) ? "{0:N1}{1}" : "{0:N1} {1}";
				string units = this.DisplayUnits ? String.Format("{0}", Units.ToString(Context.Options.GradientUnits)) : "";

				if (ConvertValue) return String.Format(s, Gradient.Convert(value, Units.InternalGradient, Context.Options.GradientUnits), units).TrimEnd();
				return String.Format(s, value, units).TrimEnd();
			}
			return base.Format(format, arg, formatProvider);
		}
	}
	#endregion

	#region Class TemperatureFormatter

	class TemperatureFormatter : UnitsFormatter
	{
		public TemperatureFormatter(bool convertValue)
			: base(convertValue)
		{
		}

		public TemperatureFormatter(bool convertValue, bool displayUnits)
			: base(convertValue, displayUnits)
		{
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is Double || arg is Decimal)
			{
				double value = 0;

				if (arg is Decimal) value = Decimal.ToDouble((Decimal)arg);
				else value = (double)arg;

				string units = this.DisplayUnits ? String.Format(" {0}", Units.ToString(Context.Options.TemperatureUnits)) : "";

				if (ConvertValue) return String.Format("{0:N1}{1}", Temperature.Convert(value, Units.InternalTemperature, Context.Options.TemperatureUnits), units).TrimEnd();
				return String.Format("{0:N1}{1}", value, units).TrimEnd();
			}
			return base.Format(format, arg, formatProvider);
		}
	}

	#endregion

	#region Class HeartRateFormatter

	class HeartRateFormatter : UnitsFormatter
	{
		/// <summary>
		/// When true, Format ignores the heart-rate unit in the options and uses Bpm; only the
		/// three-argument constructor sets it.
		/// </summary>
		bool baseUnits;

		public HeartRateFormatter(bool convertValue)
			: base(convertValue)
		{
		}

		public HeartRateFormatter(bool convertValue, bool displayUnits)
			: base(convertValue, displayUnits)
		{
		}

		public HeartRateFormatter(bool convertValue, bool displayUnits, bool baseUnits)
			: base(convertValue, displayUnits)
		{
			this.baseUnits = baseUnits;
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			// The target unit is chosen on each call, so a base-units formatter still runs
			// HeartRate.Convert, but from the internal unit to Bpm.
			HeartRateUnits units = (baseUnits ? HeartRateUnits.Bpm : Context.Options.HeartRateUnits);

			if (arg is Double || arg is Decimal)
			{
				double value = 0;

				if (arg is Decimal) value = Decimal.ToDouble((Decimal)arg);
				else value = (double)arg;

				// The default is a whole number with a space before the label. Zone keeps one
				// decimal so fractional zones such as 2.5 stay visible, and Hrr drops the space
				// before its label.
				string s = "{0:N0} {1}";
				if (units == HeartRateUnits.Zone) s = "{0:N1} {1}";
				else if(units == HeartRateUnits.Hrr) s = "{0:N0}{1}";

				string s1 = this.DisplayUnits ? String.Format("{0}", Units.ToString(units)) : "";

				if (ConvertValue) return String.Format(s, HeartRate.Convert(value, Units.InternalHeartRate, units), s1).TrimEnd();
				return String.Format(s, value, s1).TrimEnd();
			}
			return base.Format(format, arg, formatProvider);
		}
	}

	#endregion

	#region Class PowerFormatter

	class PowerFormatter : UnitsFormatter
	{
		bool baseUnits;

		public PowerFormatter(bool convertValue)
			: base(convertValue)
		{
		}

		public PowerFormatter(bool convertValue, bool displayUnits)
			: base(convertValue, displayUnits)
		{
		}
		
		public PowerFormatter(bool convertValue, bool displayUnits, bool baseUnits)
			: base(convertValue, displayUnits)
		{
		    this.baseUnits = baseUnits;
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			// Same scheme as heart rate: baseUnits pins the output to W, Zone keeps one decimal,
			// and Ftp sits against its label without a space.
			PowerUnits units = (baseUnits ? PowerUnits.W :  Context.Options.PowerUnits);

			if (arg is Double || arg is Decimal)
			{
				double value = 0;

				if (arg is Decimal) value = Decimal.ToDouble((Decimal)arg);
				else value = (double)arg;
								
				string s = "{0:N0} {1}";
				if (units == PowerUnits.Zone) s = "{0:N1} {1}";
				else if(units == PowerUnits.Ftp) s = "{0:N0}{1}";
				
				string s1 = this.DisplayUnits ? String.Format("{0}", Units.ToString(units)) : "";

				if (ConvertValue) return String.Format(s, Power.Convert(value, Units.InternalPower, units), s1).TrimEnd();
				return String.Format(s, value, s1).TrimEnd();
			}
			return base.Format(format, arg, formatProvider);
		}
	}

	#endregion

	#region Class WeightFormatter

	class WeightFormatter : UnitsFormatter
	{
		public WeightFormatter(bool convertValue)
			: base(convertValue)
		{
		}

		public WeightFormatter(bool convertValue, bool displayUnits)
			: base(convertValue, displayUnits)
		{
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is Double || arg is Decimal)
			{
				double value = 0;

				if (arg is Decimal) value = Decimal.ToDouble((Decimal)arg);
				else value = (double)arg;

				string units = this.DisplayUnits ? String.Format(" {0}", Units.ToString(Context.Options.WeightUnits)) : "";

				// Weight keeps two decimals, e.g. 72.456 prints as 72.46.
				if (ConvertValue) return String.Format("{0:N2}{1}", Weight.Convert(value, Units.InternalWeight, Context.Options.WeightUnits), units).TrimEnd();
				return String.Format("{0:N2}{1}", value, units).TrimEnd();
			}
			return base.Format(format, arg, formatProvider);
		}
	}

	#endregion

	#region Class HeightFormatter
	
	/// <summary>
	/// Uses the elevation unit setting and the internal elevation unit but two decimals, so a
	/// height of 1.8 shows as 1.80.
	/// </summary>
	class HeightFormatter : UnitsFormatter
	{
		public HeightFormatter(bool convertValue)
			: base(convertValue)
		{
		}

		public HeightFormatter(bool convertValue, bool displayUnits)
			: base(convertValue, displayUnits)
		{
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is Double || arg is Decimal)
			{
				double value = 0;

				if (arg is Decimal) value = Decimal.ToDouble((Decimal)arg);
				else value = (double)arg;

				string units = this.DisplayUnits ? String.Format(" {0}", Units.ToString((LengthUnits)Context.Options.ElevationUnits)) : "";

				if (ConvertValue) return String.Format("{0:N2}{1}", Length.Convert(value, Units.InternalElevation, Context.Options.ElevationUnits), units).TrimEnd();
				return String.Format("{0:N2}{1}", value, units).TrimEnd();
			}
			return base.Format(format, arg, formatProvider);
		}
	}
	#endregion

	#region Class EnumFormatter

	/// <summary>
	/// Renders enum values through their lookup text. GetFormat hands itself back for
	/// ICustomFormatter, which lets String.Format with this provider route each argument here.
	/// </summary>
	class EnumFormatter<T> : IFormatProvider, ICustomFormatter where T : struct
	{
		public object GetFormat(Type formatType)
		{
			if (formatType == typeof(ICustomFormatter)) return this;
			return null;
		}

		public EnumFormatter()
		{
		}

		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			T value;

			// The argument's text is parsed case-insensitively as T, so both an enum value and its
			// name string resolve, and numeric strings also parse under Enum.TryParse. Anything
			// that does not parse is printed as its plain text.
			if (Enum.TryParse(arg.ToString(), true, out value))
				return (value as Enum).ToLookupValue();

			return arg.ToString();
		}
	}

	#endregion

	#region Class SimpleFormater

	/// <summary>
	/// Numeric formatter with a fixed decimal count and a literal suffix, independent of the
	/// options.
	/// </summary>
	class SimpleFormater : UnitsFormatter
	{
		private int decimals;
		/// <summary>
		/// Appended as given with no separator added, so callers supply any leading space: decimals
		/// 1 with " W" prints 250 as 250.0 W.
		/// </summary>
		private string units = "";

		public SimpleFormater()
		{
		}

		public SimpleFormater(int decimals, string units = "")
		{
			this.units = units;
			this.decimals = decimals;
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is Double || arg is int || arg is byte || arg is long || arg is float || arg is decimal)
			{
				double value = Convert.ToDouble(arg);
				// Builds the pattern at run time, e.g. decimals 2 gives {0:N2}{1}. The default
				// constructor leaves decimals at 0, which gives whole numbers.
				string s = "{0:N" + decimals.ToString() + "}{1}";

				return String.Format(s, value, units).TrimEnd();
			}
			return base.Format(format, arg, formatProvider);
		}
	}
	#endregion

	#region Class PositionFormatter

	/// <summary>
	/// Prints an IGeoPoint3's latitude and longitude, either as decimal degrees or as degrees,
	/// minutes and seconds with a hemisphere letter, depending on the position unit option.
	/// </summary>
	class PositionFormatter : UnitsFormatter
	{
		public PositionFormatter()
		{
		}

		public override string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg is IGeoPoint3)
			{
				var coord = (IGeoPoint3)arg;

				if (Context.Options.PositionUnits == PositionUnits.Decimal)
					 return String.Format("({0:.000000}°, {1:.000000}°)", coord.Latitude, coord.Longitude);
				// Latitude is passed as type 0 and longitude as type 1 so each gets its own
				// hemisphere letters.
				return string.Format("{0}, {1}", ToDms(coord.Latitude, 0), ToDms(coord.Longitude, 1));
			}
			return base.Format(format, arg, formatProvider);
		}

		/// <summary>
		/// Splits the absolute angle into whole degrees, whole minutes and seconds, keeping the
		/// sign only for the hemisphere letter. For 51.5125 that gives 51°, then 0.5125×60 = 30.75,
		/// so 30', then 0.75×60 = 45".
		/// </summary>
		private string ToDms(double position, byte type)
		{
			bool neg = position < 0;
			position = Math.Abs(position);
			
			double a0 = Math.Floor(position);
			position -= a0;
			position *= 60;
			double a1 = Math.Floor(position);
			position -= a1;
			position *= 60;
			// Seconds are rounded to three places, but the 00 pattern below prints them as a whole
			// number, and it pads single digits, e.g. 5 degrees shows as 05.
			double a2 = Math.Round(position, 3);

			string result = string.Format("{0:00}°{1:00}'{2:00}\"", a0, a1, a2);

			// Any type other than 0 or 1 leaves the text without a hemisphere letter.
			switch (type)
			{
				case 0:
					result += neg ? " S" : " N";
					break;

				case 1:
					result += neg ? " W" : " E";
					break;
			}
			return result;
		}
	}
	#endregion
}
