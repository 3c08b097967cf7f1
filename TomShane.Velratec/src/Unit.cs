/*
 * Static converters for workout measurements. Each Convert first brings the input to a common base
 * unit through a switch on the source unit, then converts from that base through a switch on the
 * target unit, and finally rounds if asked. The bases are meters, bpm, watts, m/s, rpm, percent,
 * kcal, Celsius and kg, and time is shifted by the configured zone offset. Zone,
 * heart-rate-reserve, FTP, pace and local-time conversions read settings from Context.Options, so
 * their results change with that shared configuration. Each ToString passes the unit to
 * Units.ToString.
 */
using System;
using System.Resources;

namespace TomShane.Velratec
{
    /// <summary>
    /// Handles distance conversions
    /// </summary>
    static class Length
    {
        /// <summary>
        /// Each factor is meters per one unit, so Convert multiplies by the source factor and
        /// divides by the target factor; 2 Mi to Km gives 2 * 1609.344 = 3218.688 m, then / 1000 =
        /// 3.218688.
        /// </summary>
        public const double M = 1;
        public const double Ft = 0.3048;
        public const double Km = 1000;
        public const double Mi = 1609.344;
        public const double Cm = 0.01;

        /// <summary>
        /// A negative rounding, the default -1, returns the unrounded value; zero or more rounds to
        /// that many decimals. A unit with no case leaves the value unchanged in that step.
        /// </summary>
        public static double Convert(double value, LengthUnits from, LengthUnits to, int rounding = -1)
        {
            switch (from)
            {
                case LengthUnits.M: value *= M; break;
                case LengthUnits.Ft: value *= Ft; break;
                case LengthUnits.Km: value *= Km; break;
                case LengthUnits.Mi: value *= Mi; break;
                case LengthUnits.Cm: value *= Cm; break;
            }

            switch (to)
            {
                case LengthUnits.M: value /= M; break;
                case LengthUnits.Ft: value /= Ft; break;
                case LengthUnits.Km: value /= Km; break;
                case LengthUnits.Mi: value /= Mi; break;
                case LengthUnits.Cm: value /= Cm; break;
            }

            if (rounding < 0)
                return value;

            return Math.Round(value, rounding);
        }

        public static string ToString(LengthUnits units)
        {
            return Units.ToString(units);
        }
    }

    /// <summary>
    /// Handles heartrate conversions
    /// </summary>
    static class HeartRate
    {
        /// <summary>
        /// Bpm is a static field rather than a constant; at 1 both the multiply and the divide
        /// leave the value unchanged.
        /// </summary>
        public static double Bpm = 1;

        public static double Convert(double value, HeartRateUnits from, HeartRateUnits to, int rounding = -1)
        {
            switch (from)
            {
                case HeartRateUnits.Bpm: value *= Bpm; break;
                // Zone numbers are turned into bpm by Units.ZoneToValue using the heart-rate zone
                // table, and turned back by ValueToZone in the second switch.
                case HeartRateUnits.Zone: value = Units.ZoneToValue(ZoneType.HeartRate, value); break;
                // The input is a percentage of the reserve between resting and maximum heart rate:
                // with resting 60 and maximum 180, 50 becomes 60 + 0.5 * 120 = 120 bpm, and any
                // negative result is clamped to 0.
                case HeartRateUnits.Hrr:
                    var min = Context.Options.RestingHeartRate;
                    var max = Context.Options.MaximumHeartRate;
                    value = min + ((value / 100.0) * (max - min));
                    if (value < 0) value = 0;
                    break;
            }

            switch (to)
            {
                case HeartRateUnits.Bpm: value /= Bpm; break;
                case HeartRateUnits.Zone: value = Units.ValueToZone(ZoneType.HeartRate, value); break;
                case HeartRateUnits.Hrr:
                    var min2 = Context.Options.RestingHeartRate;
                    var max2 = Context.Options.MaximumHeartRate;
                    // This is the inverse of the reserve mapping: with the same settings, 120 bpm
                    // gives (120 - 60) / 120 * 100 = 50. Rates below resting would come out
                    // negative and are clamped to 0.
                    value = (value - min2) / (max2 - min2) * 100;
                    if (value < 0) value = 0;
                    break;
            }
            if (rounding < 0) return value;
            return Math.Round(value, rounding);
        }
        public static string ToString(HeartRateUnits units)
        {
            return Units.ToString(units);
        }

    }

    /// <summary>
    /// Handles power conversions
    /// </summary>
    static class Power
    {
        public static double W = 1;

        public static double Convert(double value, PowerUnits from, PowerUnits to, int rounding = -1)
        {
            switch (from)
            {
                case PowerUnits.W: value *= W; break;
                case PowerUnits.Zone: value = Units.ZoneToValue(ZoneType.Power, value); break;
                // The input is a percentage of threshold power: 80 with a threshold of 250 gives
                // 80 / 100 * 250 = 200 W, and negative results are clamped to 0.
                case PowerUnits.Ftp:
                    var ftp = Context.Options.ThresholdPower;
                    value = value / 100 * ftp;
                    if (value < 0) value = 0;
                    break;
            }

            switch (to)
            {
                case PowerUnits.W: value /= W; break;
                case PowerUnits.Zone: value = Units.ValueToZone(ZoneType.Power, value); break;
                case PowerUnits.Ftp:
                    var ftp = Context.Options.ThresholdPower;
                    // Watts become a percentage of threshold: 200 W with a threshold of 250 gives
                    // 200 / 250 * 100 = 80.
                    value = value / ftp * 100;
                    if (value < 0) value = 0;
                    break;
            }
            if (rounding < 0) return value;
            return Math.Round(value, rounding);
        }
        public static string ToString(PowerUnits units)
        {
            return Units.ToString(units);
        }

    }

    /// <summary>
    /// Handles speed conversions
    /// </summary>
    static class Speed
    {
        /// <summary>
        /// Each factor is meters per second for one unit: Kmh is 1000 / 3600, about 0.2778, and Mph
        /// is about 0.44704.
        /// </summary>
        public const double Ms = 1;
        public const double Fts = 0.3048;
        public const double Kmh = 1000 / 3600.0;
        public const double Mph = 0.44704000000000005;

        /// <summary>
        /// When DisplayPace is on, Ms and Kmh map to Tkm and Mph and Fts map to Tmi. Any other
        /// unit, or DisplayPace off, returns the input unit unchanged.
        /// </summary>
        public static SpeedUnits UnitsToPace(SpeedUnits units)
        {
            var u = units;
            if (Context.Options.DisplayPace)
            {
                switch (units)
                {
                    default:
                        break;
                    case SpeedUnits.Ms:
                    case SpeedUnits.Kmh: u = SpeedUnits.Tkm; break;
                    case SpeedUnits.Mph:
                    case SpeedUnits.Fts: u = SpeedUnits.Tmi; break;
                }
            }
            return u;
        }

        public static double Convert(double value, SpeedUnits from, SpeedUnits to, int rounding = -1)
        {
            // A zero returns before either switch, so the pace formulas below never divide by zero
            // here. It also means zero maps to 0 in every unit, Zone included.
            if (value == 0)
                return 0;

            switch (from)
            {
                case SpeedUnits.Ms: value *= Ms; break;
                case SpeedUnits.Fts: value *= Fts; break;
                case SpeedUnits.Kmh: value *= Kmh; break;
                case SpeedUnits.Mph: value *= Mph; break;
                // A Tkm value is taken as seconds per kilometer and inverted to m/s: 300 s/km
                // gives 1 / 300 * 1000, about 3.333 m/s. Tmi does the same with meters per mile.
                case SpeedUnits.Tkm:
                    value = 1 / value * 1000;
                    break;
                case SpeedUnits.Tmi:
                    value = 1 / value * 1609.344;
                    break;
                case SpeedUnits.Zone: value = Units.ZoneToValue(ZoneType.Speed, value); break;
            }

            switch (to)
            {
                case SpeedUnits.Ms: value /= Ms; break;
                case SpeedUnits.Fts: value /= Fts; break;
                case SpeedUnits.Kmh: value /= Kmh; break;
                case SpeedUnits.Mph: value /= Mph; break;
                // value / Kmh gives km/h, and 3600 divided by that gives seconds per kilometer:
                // 3.333 m/s is 12 km/h, which gives 300. Tmi does the same through mph to give
                // seconds per mile.
                case SpeedUnits.Tkm:
                    value = 3600 / (value / Kmh);
                    break;
                case SpeedUnits.Tmi:
                    value = 3600 / (value / Mph);
                    break;
                case SpeedUnits.Zone: value = Units.ValueToZone(ZoneType.Speed, value); break;
            }

            if (rounding < 0) return value;
            return Math.Round(value, rounding);
        }

        public static string ToString(SpeedUnits units)
        {
            return Units.ToString(units);
        }
    }

    /// <summary>
    /// Handles cadence conversions
    /// </summary>
    static class Cadence
    {
        /// <summary>
        /// With a factor of 1, Rpm passes through unchanged, and only Zone values are mapped,
        /// through the cadence zone table.
        /// </summary>
        public static double Rpm = 1;

        public static double Convert(double value, CadenceUnits from, CadenceUnits to, int rounding = -1)
        {
            switch (from)
            {
                case CadenceUnits.Rpm: value *= Rpm; break;
                case CadenceUnits.Zone: value = Units.ZoneToValue(ZoneType.Cadence, value); break;
            }

            switch (to)
            {
                case CadenceUnits.Rpm: value /= Rpm; break;
                case CadenceUnits.Zone: value = Units.ValueToZone(ZoneType.Cadence, value); break;
            }
            if (rounding < 0) return value;
            return Math.Round(value, rounding);
        }

        public static string ToString(CadenceUnits units)
        {
            return Units.ToString(units);
        }
    }

    /// <summary>
    /// Handles gradient conversions
    /// </summary>
    static class Gradient
    {
        /// <summary>
        /// With a factor of 1, Pct passes through unchanged, and only Zone values are mapped,
        /// through the gradient zone table.
        /// </summary>
        public static double Pct = 1;

        public static double Convert(double value, GradientUnits from, GradientUnits to, int rounding = -1)
        {
            switch (from)
            {
                case GradientUnits.Pct: value *= Pct; break;
                case GradientUnits.Zone: value = Units.ZoneToValue(ZoneType.Gradient, value); break;
            }

            switch (to)
            {
                case GradientUnits.Pct: value /= Pct; break;
                case GradientUnits.Zone: value = Units.ValueToZone(ZoneType.Gradient, value); break;
            }
            if (rounding < 0) return value;
            return Math.Round(value, rounding);
        }

        public static string ToString(GradientUnits units)
        {
            return Units.ToString(units);
        }
    }

    /// <summary>
    /// Handles energy conversions
    /// </summary>
    static class Energy
    {
        /// <summary>
        /// Energy reverses the pattern used elsewhere: it divides by the source factor and
        /// multiplies by the target factor, so Kj holds kilojoules per kilocalorie. 100 kcal to Kj
        /// gives 100 / 1 * 4.1868 = 418.68.
        /// </summary>
        public static double Kcal = 1;
        public static double Kj = 4.1868;

        public static double Convert(double value, EnergyUnits from, EnergyUnits to, int rounding = -1)
        {
            switch (from)
            {
                case EnergyUnits.Kcal: value /= Kcal; break;
                case EnergyUnits.Kj: value /= Kj; break;
            }

            switch (to)
            {
                case EnergyUnits.Kcal: value *= Kcal; break;
                case EnergyUnits.Kj: value *= Kj; break;
            }
            if (rounding < 0) return value;
            return Math.Round(value, rounding);
        }

        public static string ToString(EnergyUnits units)
        {
            return Units.ToString(units);
        }
    }

    /// <summary>
    /// Handles time conversions
    /// </summary>
    static class Time
    {
        /// <summary>
        /// The offset is read once from the configured time zone for the input instant and used in
        /// both directions: Local input has it subtracted and Local output has it added. If both
        /// units are Local the shifts cancel, and other units pass the value unchanged.
        /// </summary>
        public static DateTime Convert(DateTime value, TimeUnits from, TimeUnits to)
        {
            var offset = Context.Options.TimeZone.GetUtcOffset(value).TotalHours;

            switch (from)
            {
                case TimeUnits.Local: value = value.AddHours(-offset); break;
            }

            switch (to)
            {
                case TimeUnits.Local: value = value.AddHours(offset); break;
            }

            return value;
        }

        /// <summary>
        /// Hours come from TotalHours truncated to int, so spans past a day keep counting hours; 1
        /// day 2 h 5 min 9 s formats as 26:05:09.
        /// </summary>
        public static string FormatTime(TimeSpan value)
        {
            return string.Format(
                "{0}:{1:00}:{2:00}",
                (int)value.TotalHours,
                value.Minutes,
                value.Seconds);
        }
    }

    /// <summary>
    /// Handles temperature conversions
    /// </summary>
    static class Temperature
    {
        /// <summary>
        /// Only F has a case, so every other unit is treated as Celsius and passes unchanged. 212 F
        /// becomes (212 - 32) * 5 / 9 = 100, and converting 100 to F gives 100 * 9 / 5 + 32 = 212.
        /// </summary>
        public static double Convert(double value, TemperatureUnits from, TemperatureUnits to, int rounding = -1)
        {
            switch (from)
            {
                case TemperatureUnits.F: value = (value - 32) * 5 / 9; break;
            }

            switch (to)
            {
                case TemperatureUnits.F: value = value * 9 / 5 + 32; break;
            }
            if (rounding < 0) return value;
            return Math.Round(value, rounding);
        }

        public static string ToString(TemperatureUnits units)
        {
            return Units.ToString(units);
        }
    }

    /// <summary>
    /// Handles weight conversions
    /// </summary>
    static class Weight
    {
        public const double Kg = 1;
        /// <summary>
        /// Lbs is kilograms per pound, so 10 Lbs to Kg gives about 4.536. Kg has no case, so it
        /// acts as the unchanged base.
        /// </summary>
        public const double Lbs = 0.4535923699997481;

        public static double Convert(double value, WeightUnits from, WeightUnits to, int rounding = -1)
        {
            switch (from)
            {
                case WeightUnits.Lbs: value *= Lbs; break;
            }

            switch (to)
            {
                case WeightUnits.Lbs: value /= Lbs; break;
            }
            if (rounding < 0) return value;
            return Math.Round(value, rounding);
        }

        public static string ToString(WeightUnits units)
        {
            return Units.ToString(units);
        }
    }
}
