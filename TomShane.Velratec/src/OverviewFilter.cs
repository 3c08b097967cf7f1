/*
 * A command string with its object parameters; copying the struct shares the same Params array.
 */
namespace TomShane.Velratec
{
	struct OverviewFilter
	{
		public string Command;
		public object[] Params;
	}
}
