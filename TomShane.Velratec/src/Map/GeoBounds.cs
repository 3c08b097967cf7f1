using TomShane.Velratec.Core;

namespace TomShane.Velratec.Map
{
	/// <summary>
	/// The area in view: LeftTop holds the smallest latitude and longitude, RightBottom the largest
	/// (the callers test a point by Latitude/Longitude between the two).
	/// </summary>
	public class GeoBounds
	{
		/// <summary>
		/// Filled by MapControl.GetBounds from the bottom-left and top-right client corners.
		/// </summary>
		public IGeoPoint3 LeftTop { get; set; }
		public IGeoPoint3 RightBottom { get; set; }
	}
}
