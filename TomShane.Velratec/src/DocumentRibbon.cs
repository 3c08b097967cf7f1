using DevExpress.XtraBars.Ribbon;

namespace TomShane.Velratec
{
	/// <summary>
	/// The ribbon of a document view: its pages stand in the default page category, which the main
	/// window's ribbon takes in when the document is merged.
	/// </summary>
	class DocumentRibbon : RibbonControl
	{
	}
}
