/*
 * Lists three kinds of layout data: grid layout, grid state and desktop layout.
 */
using TomShane.Velratec.Core;

namespace TomShane.Velratec.Model
{
	enum LayoutDataType { GridLayout, GridState, DesktopLayout };
}
