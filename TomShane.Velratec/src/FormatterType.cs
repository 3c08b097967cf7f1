/*
 * Public list of formatter kinds, numbered 0–12 by order, with Integer fixed at 255.
 */
namespace TomShane.Velratec
{
    public enum FormatterType
    {
		Distance,
		Speed,
		Elevation,
		Gradient,
		HeartRate,
		Cadence,
		Power,
		Temperature,
		Energy,
		Weight,
		Height,
		Hours,
		Time,

		Integer = 255
    }
}
