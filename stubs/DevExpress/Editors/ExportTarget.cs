// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
namespace DevExpress.XtraPrinting
{
	public enum ExportTarget { Xls, Xlsx, Csv, Html, Pdf }
}
