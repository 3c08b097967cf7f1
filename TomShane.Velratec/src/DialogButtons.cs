/*
 * Bit flags for dialog buttons; All is 7 (Ok|Cancel|Apply) and leaves out both custom buttons.
 */
using System;

namespace TomShane.Velratec
{
	[Flags]
	enum DialogButtons
	{
		None		= 0,
		Ok			= 1,
		Cancel		= 2,
		Apply       = 4,
		CustomButton		= 8,
		CustomCheckButton	= 16,
		All			= Ok | Cancel | Apply
	}
}
