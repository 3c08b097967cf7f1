/*
 * A geographic point with latitude, longitude, elevation and derived world-space coordinates.
 */
namespace TomShane.Velratec.Core
{
	public interface IGeoPoint3
	{
		double Latitude { get; set; }
		double Longitude { get; set; }
		double Elevation { get; set; }
		double X {get;}
		double Y {get;}
		double Z {get;}

		Point3 ToPoint3();
	}
}
