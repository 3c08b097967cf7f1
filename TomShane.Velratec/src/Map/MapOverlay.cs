using System;
using System.Drawing;

namespace TomShane.Velratec.Map
{
	/// <summary>
	/// Something drawn on a MapControl: it shows once its Map is set and leaves the map when disposed.
	/// </summary>
	public abstract class MapOverlay : IDisposable
	{
		MapControl map;
		bool visible = true;

		public MapControl Map
		{
			get { return map; }
			set
			{
				// Reassigning the same map does nothing, so the overlay is never listed twice on
				// one control.
				if (map == value)
					return;
				// The overlay leaves its old map before joining the new one. OnMapAssigned runs
				// after both, also when the map becomes null.
				if (map != null)
					map.RemoveOverlay(this);
				map = value;
				if (map != null)
					map.AddOverlay(this);
				OnMapAssigned();
			}
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible != value)
				{
					visible = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Whether the overlay answers the mouse (events, tooltips).
		/// </summary>
		public bool ListenToEvents { get; set; }

		protected virtual void OnMapAssigned()
		{
		}

		protected virtual void Invalidate()
		{
			if (map != null)
				map.Invalidate();
		}

		internal abstract void Draw(Graphics g);

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Disposing only detaches the overlay from its map. There is no finalizer, so
			// undisposed overlays stay drawn.
			if (disposing)
				Map = null;
		}
	}
}
