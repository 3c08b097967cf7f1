/*
 * Carries the data for a map mouse event: the mouse button that was pressed and the geographic
 * position under the mouse. Both values are set once in the constructor.
 */
using System;
using System.Windows.Forms;
using TomShane.Velratec.Core;

namespace TomShane.Velratec.Map
{
	public class MapMouseEventArgs : EventArgs
	{
		public MouseButtons Button { get; private set; }
		/// <summary>
		/// The geographic position under the mouse.
		/// </summary>
		public IGeoPoint3 Position { get; private set; }

		public MapMouseEventArgs(MouseButtons button, IGeoPoint3 position)
		{
			Button = button;
			Position = position;
		}
	}
}
