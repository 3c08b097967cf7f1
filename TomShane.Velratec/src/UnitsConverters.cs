/*
 * Turns a model value into the text shown for it, as a property list would ask for it. Each
 * converter handles only conversion to string: it creates a new formatter on every call and lets
 * that formatter produce the text. Any other target type goes to TypeConverter's own handling. The
 * subclasses differ only in which formatter they create, so the units and precision of the text
 * come entirely from those formatter classes.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace TomShane.Velratec
{
	/// <summary>
	/// Shows a model value as text in the display units of the options, through its formatter.
	/// </summary>
	abstract class UnitsValueConverter : TypeConverter
	{
		/// <summary>
		/// Called once for each conversion to string, so no formatter is kept between calls. The
		/// object returned must also implement IFormatProvider, because ConvertTo casts it to one,
		/// and a formatter that does not would fail there with an InvalidCastException.
		/// </summary>
		protected abstract ICustomFormatter CreateFormatter();

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Only string is added as a target here; for any other type the answer is
			// TypeConverter's.
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				var formatter = CreateFormatter();
				// The formatter receives "{0}" as its format string and itself as the provider.
				// The culture passed in is not used, so the text depends only on the formatter.
				return formatter.Format("{0}", value, (IFormatProvider)formatter);
			}
			// Any other destination type is left to TypeConverter, with the value and culture
			// passed on unchanged.
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	class TimeConverter : UnitsValueConverter
	{
		protected override ICustomFormatter CreateFormatter() { return new TimeFormatter(); }
	}

	class DistanceConverter : UnitsValueConverter
	{
		protected override ICustomFormatter CreateFormatter() { return new DistanceFormatter(true); }
	}

	class ElevationConverter : UnitsValueConverter
	{
		protected override ICustomFormatter CreateFormatter() { return new ElevationFormatter(true); }
	}

	class TemperatureConverter : UnitsValueConverter
	{
		protected override ICustomFormatter CreateFormatter() { return new TemperatureFormatter(true); }
	}

	class EnergyConverter : UnitsValueConverter
	{
		protected override ICustomFormatter CreateFormatter() { return new EnergyFormatter(true); }
	}

	class IntegerConverter : UnitsValueConverter
	{
		protected override ICustomFormatter CreateFormatter() { return new SimpleFormater(0, ""); }
	}

	class IntensityConverter : UnitsValueConverter
	{
		protected override ICustomFormatter CreateFormatter() { return new EnumFormatter<IntensityRating>(); }
	}

	// The converters below also take the state of the property list's button group (base units,
	// percent, zones); the group has already set those units in the options the formatters read.

	class SpeedConverter : UnitsValueConverter
	{
		public SpeedConverter() { }
		public SpeedConverter(UnitsConverterTarget target) { }
		protected override ICustomFormatter CreateFormatter() { return new SpeedFormatter(true); }
	}

	class GradientConverter : UnitsValueConverter
	{
		public GradientConverter() { }
		public GradientConverter(UnitsConverterTarget target) { }
		protected override ICustomFormatter CreateFormatter() { return new GradientFormatter(true); }
	}

	class HeartRateConverter : UnitsValueConverter
	{
		public HeartRateConverter() { }
		public HeartRateConverter(UnitsConverterTarget target) { }
		protected override ICustomFormatter CreateFormatter() { return new HeartRateFormatter(true); }
	}

	class PowerConverter : UnitsValueConverter
	{
		public PowerConverter() { }
		public PowerConverter(UnitsConverterTarget target) { }
		protected override ICustomFormatter CreateFormatter() { return new PowerFormatter(true); }
	}

	class CadenceConverter : UnitsValueConverter
	{
		public CadenceConverter() { }
		public CadenceConverter(UnitsConverterTarget target) { }
		protected override ICustomFormatter CreateFormatter() { return new CadenceFormatter(true); }
	}
}
