using DevExpress.XtraEditors;

namespace TomShane.Velratec
{
	/// <summary>
	/// A button edit that holds a TimeSpan (shown and typed as hh:mm:ss).
	/// </summary>
	class TimeSpanEdit : ButtonEdit
	{
	}
}
