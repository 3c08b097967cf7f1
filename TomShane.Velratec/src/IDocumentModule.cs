/*
 * Extends IModule with a document view, a parent and child tree with a ChildRemoved event, and a
 * Refresh that takes a RefreshReason.
 */
using System;
using System.Collections.Generic;

namespace TomShane.Velratec
{
	using DevExpress.XtraBars.Docking2010.Views;

    interface IDocumentModule : IModule
	{
		/// <summary>
		/// This View has type IDocumentView, while IModule.View has type IView, so an implementer
		/// must supply both members.
		/// </summary>
		IDocumentView View { get; set; }
		int ImageIndex { get; }
		List<IDocumentModule> Children { get; }
		IDocumentModule Parent { get; set; }
		BaseDocument Document { get; set; }
		bool IsParent { get; }
		bool IsChild { get; }

		event EventHandler<ModuleEventArgs> ChildRemoved;

		void Show(System.Windows.Forms.Form mdiParent);
		void AddChild(IDocumentModule module);
		void RemoveChild(IDocumentModule module);

		void Refresh(RefreshReason reason);
	}
}
