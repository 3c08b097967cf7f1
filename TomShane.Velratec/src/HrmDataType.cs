/*
 * Four data kinds numbered 0–3, with no attributes; Speed is the default.
 */
namespace TomShane.Velratec
{
	enum HrmDataType
	{
		Speed = 0,
		Cadence = 1,
		Elevation = 2,
		Power = 3
	}
}
