/*
 * Reasons passed to IDocumentModule.Refresh, numbered 0–7 by order with All last.
 */
namespace TomShane.Velratec
{
	enum RefreshReason
	{
		Options,
		Activity,
		Splits,
		Zones,
		Presets,
		SelfRefresh,
		Gears,
		All
	}
}
