/*
 * Fixed registry subkey path and compiled help file name used across the application.
 */
namespace TomShane.Velratec
{
    static class Constants
    {
        public static readonly string RegistryPath = @"Software\Tom Shane\Velratec";
        public static readonly string HelpFile = "TomShane.Velratec.Help.chm";
    }
}
