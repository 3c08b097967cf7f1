/*
 * Extends IView with a document module, an MDI parent form, and calls to create, activate and
 * remove DevExpress dock panels.
 */
using System.Windows.Forms;

namespace TomShane.Velratec
{
	using DevExpress.XtraBars.Docking;

    interface IDocumentView : IView
	{
		IDocumentModule Module { get; set; }
		Form MdiParent { get; set; }

		DockPanel CreatePanel(IDocumentModule module);
		void ActivatePanel(DockPanel panel);
		void RemovePanel(DockPanel panel);
		void AddToPanel(Control panel);
		void MergeRibbons();
		void OnLocalizeStrings();
	}
}
