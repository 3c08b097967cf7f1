/*
 * Selection markers None, Start and End, numbered 0–2; None is the default.
 */
namespace TomShane.Velratec
{
	enum SelectionType
	{
		None,
		Start,
		End
	}
}
