/*
 * Holds the name of the application's folder under the system temp path.
 */
namespace TomShane.Velratec.Core
{
	public static class Constants
	{
		public static readonly string TempDir = "TomShane.Velratec";
	}
}
