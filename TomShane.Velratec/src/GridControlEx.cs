using DevExpress.XtraGrid;

namespace TomShane.Velratec
{
	/// <summary>
	/// The grid control the program's views place; its MainView is a GridViewEx.
	/// </summary>
	class GridControlEx : GridControl
	{
	}
}
