/*
 * Fixes the units in which readings are stored, turns unit enums into display labels, and maps
 * readings to and from fractional training zones. Zones are cached in a static list that is loaded
 * through XPO on the first lookup and refreshed only by ReloadZones. Lookups use the current
 * project's zones; with no project, or when default zones are chosen, they use zones with no
 * project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TomShane.Velratec.Model;

namespace TomShane.Velratec
{
	internal static class Units
	{
		public static LengthUnits InternalDistance { get { return LengthUnits.M; } }
		public static LengthUnits InternalElevation { get { return LengthUnits.M; } }
		public static SpeedUnits InternalSpeed { get { return SpeedUnits.Kmh; } }
		public static HeartRateUnits InternalHeartRate { get { return HeartRateUnits.Bpm; } }
		public static WeightUnits InternalWeight { get { return WeightUnits.Kg; } }
		public static CadenceUnits InternalCadence { get { return CadenceUnits.Rpm; } }
		public static TemperatureUnits InternalTemperature { get { return TemperatureUnits.C; } }
		public static GradientUnits InternalGradient { get { return GradientUnits.Pct; } }
		public static EnergyUnits InternalEnergy { get { return EnergyUnits.Kcal; } }
		public static PowerUnits InternalPower { get { return PowerUnits.W; } }

		/// <summary>
		/// Shared by all callers and null until the first lookup.
		/// </summary>
		static List<Zone> zones;

		public static void ReloadZones()
		{
			// Loads every Zone through a fresh unit of work and replaces the whole cache.
			using (var uow = new DevExpress.Xpo.UnitOfWork())
				zones = new DevExpress.Xpo.XPQuery<Zone>(uow).ToList();
		}

		public static string ToString(Enum units)
		{
			// Any speed unit is first mapped to its pace unit, so the label comes from the pace
			// member's attribute.
			if(units is SpeedUnits)
				units = Speed.UnitsToPace((SpeedUnits)units);
				
			Type type = units.GetType();
			FieldInfo field = type.GetField(units.ToString());

			// A UnitsDisplayString attribute on the enum member supplies the label; members
			// without one print their own name.
			UnitsDisplayStringAttribute[] attrs = (UnitsDisplayStringAttribute[])field.GetCustomAttributes(typeof(UnitsDisplayStringAttribute), true);
			if (attrs.Length > 0)
			{
				return attrs[0].DisplayString;
			}
			return units.ToString();
		}

		public static double ValueToZone(ZoneType type, double value)
		{
		    Zone zone = GetZoneByValue(type, value);
		    
			// Inside a zone the result is the zone number plus the fraction through it: zone 2
			// spanning 120 to 140 maps 130 to 2.5. Above the top zone the fraction passes 1, so a
			// top zone 5 spanning 170 to 185 maps 190 to about 6.33.
			if (zone != null) 
			    return zone.No + ((value - zone.Low) / (zone.High - zone.Low));

            if (zone == null)
            {
                zone = GetZoneByIndex(type, 1);
                
                if (zone != null)
                {
                    double zone0 = 0;
                    // Below zone 1 the scale runs from 0 at the resting heart rate (or at 0 for
                    // other zone types) to 1 at zone 1's lower bound. With a resting rate of 50
                    // and zone 1 starting at 100, 75 maps to 0.5; values under the start give 0.
                    double from = (type == ZoneType.HeartRate ? Context.Options.RestingHeartRate : 0);

                    double to = zone.Low;

                    if (value >= from)
                        return zone0 + ((value - from) / (to - from));
                }
            }
            return 0;
		}

		public static double ZoneToValue(ZoneType type, double zone)
		{
		    // The fractional zone is truncated to pick the zone and then interpolated back, so 2.5
		    // in a zone 2 spanning 120 to 140 gives 130. A number with no matching zone returns 0.
		    Zone z = GetZoneByIndex(type, (int)zone);
		
			if (z != null) 
			    return z.Low + (zone - z.No) * (z.High - z.Low);
			return 0;
		}

		public static Zone GetZoneByValue(ZoneType type, double value)
		{
			var project = ((Context.CurrentProject != null && !Context.Options.UseDefaultZones) ? Context.CurrentProject : null);

			if (zones == null)
				ReloadZones();

			Func<Zone, bool> cond = x => (x.Type == type && (project != null ? x.Project != null && x.Project.Id == project.Id : x.Project == null));

			var zone1 = zones.Where(cond).OrderBy(x => x.No).LastOrDefault();
			
			// The highest-numbered zone catches every value above its upper bound.
			if (zone1 != null && value > zone1.High)
				return zone1;
				
			// find between
			Zone zone = zones.FirstOrDefault(x => cond(x) && x.Low <= value && x.High+0.0001 > value);
			// This is the first zone, in list order, with Low ≤ value < High + 0.0001. A value on
			// a bound shared by two zones therefore goes to whichever comes first, and null means
			// no zone contains the value.
			return zone;
		}

		public static Zone GetZoneByIndex(ZoneType type, int no)
		{
			var project = ((Context.CurrentProject != null && !Context.Options.UseDefaultZones) ? Context.CurrentProject : null);

			if (zones == null)
				ReloadZones();

			// Matches on zone number within the same project scope as GetZoneByValue and returns
			// null when that number is not defined.
			Zone zone = zones.FirstOrDefault(x => x.Type == type && x.No == no &&
				(project != null ? x.Project != null && x.Project.Id == project.Id : x.Project == null));
			return zone;
		}
	}
}
