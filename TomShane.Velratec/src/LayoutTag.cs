/*
 * Bundles a layout prefix, a DevExpress tabbed view, a dock manager, a bar item, layout data and a
 * ViewChanged callback. As a struct it is copied on assignment, and ViewChanged is null unless
 * set.
 */
using System;

namespace TomShane.Velratec
{
	using DevExpress.XtraBars;
	using DevExpress.XtraBars.Docking;
	using DevExpress.XtraBars.Docking2010.Views.Tabbed;

	struct LayoutTag
	{
		public string Prefix;
		public TabbedView Documents;
		public DockManager Docks;
		public Model.LayoutData LayoutData;
		public BarSubItem RootItem;
		public Action ViewChanged;
	}
}
