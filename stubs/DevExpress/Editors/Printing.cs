// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System.Text;

namespace DevExpress.XtraPrinting
{
	public enum ExportTarget { Xls, Xlsx, Html, Pdf, Csv }
	public enum TextExportMode { Value, Text }

	/// <summary>Settings of an export to a file (the grid's Export writes the file).</summary>
	public class ExportOptionsBase
	{
	}

	/// <summary>
	/// These option constructors ignore their arguments in this stub, unlike DevExpress, whose CSV,
	/// XLS and XLSX options keep the separator, encoding, text export mode and flags they are
	/// given.
	/// </summary>
	public class CsvExportOptions : ExportOptionsBase
	{
		public CsvExportOptions(string separator, Encoding encoding, TextExportMode mode) { }
	}

	public class XlsxExportOptions : ExportOptionsBase
	{
		public XlsxExportOptions(TextExportMode mode, bool showGridLines, bool exportHyperlinks) { }
	}

	public class XlsExportOptions : ExportOptionsBase
	{
		public XlsExportOptions(TextExportMode mode, bool showGridLines, bool exportHyperlinks, bool suppress256ColumnsWarning, bool suppress65536RowsWarning) { }
	}

	public class HtmlExportOptions : ExportOptionsBase
	{
	}

	public class PdfExportOptions : ExportOptionsBase
	{
	}
}

// Namespaces that Velratec's files import without using a type of them.
namespace DevExpress.XtraTab { internal static class TabNamespace { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal static class ErrorProviderNamespace { } }
namespace DevExpress.XtraLayout { internal static class LayoutNamespace { } }
namespace DevExpress.XtraRichEdit { internal static class RichEditNamespace { } }
namespace DevExpress.XtraSplashScreen { internal static class SplashScreenNamespace { } }
namespace DevExpress.Utils.Win { internal static class WinNamespace { } }
namespace DevExpress.Utils.Serializing { internal static class SerializingNamespace { } }
namespace DevExpress.Utils.Controls { internal static class ControlsNamespace { } }
namespace DevExpress.XtraEditors.Filtering { internal static class FilteringNamespace { } }
namespace DevExpress.Data.Selection { internal static class SelectionNamespace { } }
namespace DevExpress.Data.Mask { internal static class MaskNamespace { } }
namespace DevExpress.UserSkins { internal static class UserSkinsNamespace { } }
