/*
 * Celsius and Fahrenheit units with display labels and LookupValue keys; C is the default.
 */
namespace TomShane.Velratec
{
	enum TemperatureUnits
	{
		[UnitsDisplayString("°C")]
		[LookupValue("TemperatureUnits.Celsius")]
		C = 0,
		[UnitsDisplayString("°F")]
		[LookupValue("TemperatureUnits.Fahrenheit")]
		F = 1
	}
}
