namespace TomShane.Velratec.Core
{
	/// <summary>
	/// A point in world space (metres), as GeoPoint3.ToPoint3 computes it.
	/// </summary>
	public class Point3 : IPoint3
	{
		/// <summary>
		/// Plain mutable coordinates. ToPoint3 creates one at the origin and then sets X, Y and Z.
		/// </summary>
		public double X { get; set; }
		public double Y { get; set; }
		public double Z { get; set; }

		public Point3() : this(0, 0, 0) { }

		public Point3(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}
}
