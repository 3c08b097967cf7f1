// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
namespace DevExpress.XtraPrinting
{
	/// <summary>The settings of an export to a file (one class per file kind derives from it).</summary>
	public class ExportOptionsBase
	{
	}
}
