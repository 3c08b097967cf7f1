/*
 * Groups a grid view with its layout data, prefix, root bar menu item and change callback.
 */
using System;

using DevExpress.XtraGrid.Views.Grid;
using TomShane.Velratec.Model;
using DevExpress.XtraBars;

namespace TomShane.Velratec
{
	struct ViewTag
	{
		public string Prefix;
		public GridView GridView;
		public LayoutData LayoutData;
		public BarSubItem RootItem;
		public Action ViewChanged;
	}
}
