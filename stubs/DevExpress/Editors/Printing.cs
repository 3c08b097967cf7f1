// Stand-in for the DevExpress WinForms control suite (written from Velratec's calls alone).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
	public enum ExportTarget { Xls, Xlsx, Html, Mht, Pdf, Text, Csv, Rtf, Image }
	public enum TextExportMode { Value, Text }

	/// <summary>Settings of an export to a file (the grid's Export writes it).</summary>
	public class ExportOptionsBase
	{
	}

	public class TextExportOptionsBase : ExportOptionsBase
	{
		public Encoding Encoding { get; set; } = Encoding.UTF8;
		public TextExportMode TextExportMode { get; set; } = TextExportMode.Text;
		public string Separator { get; set; } = "\t";
	}

	public class CsvExportOptions : TextExportOptionsBase
	{
		public CsvExportOptions() { Separator = ","; }
		public CsvExportOptions(string separator, Encoding encoding, TextExportMode mode) { Separator = separator; Encoding = encoding; TextExportMode = mode; }
	}

	public class XlsExportOptionsBase : ExportOptionsBase
	{
		public TextExportMode TextExportMode { get; set; } = TextExportMode.Value;
		public bool ShowGridLines { get; set; }
		public bool ExportHyperlinks { get; set; } = true;
	}

	public class XlsxExportOptions : XlsExportOptionsBase
	{
		public XlsxExportOptions() { }
		public XlsxExportOptions(TextExportMode mode, bool showGridLines, bool exportHyperlinks) { TextExportMode = mode; ShowGridLines = showGridLines; ExportHyperlinks = exportHyperlinks; }
	}

	public class XlsExportOptions : XlsExportOptionsBase
	{
		public XlsExportOptions() { }
		public XlsExportOptions(TextExportMode mode, bool showGridLines, bool exportHyperlinks, bool suppress256ColumnsWarning, bool suppress65536RowsWarning)
		{
			TextExportMode = mode;
			ShowGridLines = showGridLines;
			ExportHyperlinks = exportHyperlinks;
		}
	}

	public class HtmlExportOptions : ExportOptionsBase
	{
		public string Title { get; set; } = "";
	}

	public class PdfExportOptions : ExportOptionsBase
	{
	}
}

namespace DevExpress.XtraTab
{
	public enum TabPageChangedReason { Default }

	public class XtraTabPage : TabPage
	{
		public XtraTabPage() { }
		public XtraTabPage(string text) : base(text) { }
	}

	public class TabPageChangedEventArgs : EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
		public XtraTabPage PrevPage { get; }
		public XtraTabPage Page { get; }
	}

	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

	public class XtraTabControl : TabControl
	{
		XtraTabPage previous;

		public XtraTabPage SelectedTabPage
		{
			get { return SelectedTab as XtraTabPage; }
			set { SelectedTab = value; }
		}

		public int SelectedTabPageIndex
		{
			get { return SelectedIndex; }
			set { SelectedIndex = value; }
		}

		public DevExpress.Utils.DefaultBoolean ShowTabHeader { get; set; }

		public event TabPageChangedEventHandler SelectedPageChanged;

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, SelectedTabPage));
			previous = SelectedTabPage;
		}
	}
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
	public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

	/// <summary>Shows an error icon with its text beside a control; an empty text clears it.</summary>
	public class DXErrorProvider : Component
	{
		readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

		public DXErrorProvider() { }
		public DXErrorProvider(IContainer container) { container?.Add(this); }

		public ContainerControl ContainerControl { get { return provider.ContainerControl; } set { provider.ContainerControl = value; } }

		public void SetError(Control control, string errorText) { SetError(control, errorText, ErrorType.Default); }
		public void SetError(Control control, string errorText, ErrorType errorType) { provider.SetError(control, errorText ?? ""); }
		public string GetError(Control control) { return provider.GetError(control); }

		public void ClearErrors() { provider.Clear(); }

		public bool HasErrors { get { return false; } }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				provider.Dispose();
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.XtraLayout { internal static class LayoutNamespace { } }
namespace DevExpress.XtraRichEdit { internal static class RichEditNamespace { } }
namespace DevExpress.XtraSplashScreen { internal static class SplashScreenNamespace { } }
namespace DevExpress.Utils.Win { internal static class WinNamespace { } }
namespace DevExpress.Utils.Serializing { internal static class SerializingNamespace { } }
namespace DevExpress.Utils.Controls { internal static class ControlsNamespace { } }
namespace DevExpress.XtraEditors.Filtering { internal static class FilteringNamespace { } }
