/*
 * Bit flags for eight document kinds, one bit each from 1 to 128; All combines them into 255.
 */
using System;

namespace TomShane.Velratec
{
	[Flags]
	enum DocumentTypes
	{
		None		= 0,
		Overview    = 1,
		Calendar    = 2,
		Equipment   = 4,
		Health      = 8,
		Map         = 16,
		Chart		= 32,
		Challenge	= 64,
		Editor		= 128,
		All			= Overview | Calendar | Equipment | Health | Map | Chart | Challenge | Editor
	}
}
