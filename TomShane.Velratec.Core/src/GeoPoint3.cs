using System;

namespace TomShane.Velratec.Core
{
	/// <summary>
	/// 	Represents a geographic location with latitude and longitude and elevation.
	/// </summary>
	public class GeoPoint3:IPoint3,IGeoPoint3
	{
		//WGS 84 ellipsoids
		public const double Radius = 6378137;
		/// <summary>
		/// Squared first eccentricity of the ellipsoid. The factor 0.99330562000986 in ToPoint3 and
		/// ToPoint2 is 1 - E2.
		/// </summary>
		public const double E2 = 0.00669437999014;
	
		private double longitude, latitude, elevation;
		
		/// <summary>
		/// the latitude in degrees
		/// </summary>
		public double Latitude
		{
			get { return latitude; }
			set { latitude = value; }
		}
		/// <summary>
		/// Longitude in degrees
		/// </summary>
		public double Longitude
		{
			get { return longitude; }
			set { longitude = value; }
		}
		/// <summary>
		/// Elevation in meters
		/// </summary>
		public double Elevation
		{
			get { return elevation; }
			set { elevation = value; }
		}
		/// <summary>
		/// The x coordinante given world space
		/// </summary>
		public double X	{get { return ToPoint3().X;}}
		/// <summary>
		/// The y coordinante given world space
		/// </summary>
		public double Y	{get { return ToPoint3().Y;}}
		/// <summary>
		/// The z coordinante given world space
		/// </summary>
		public double Z	{get { return ToPoint3().Z;}}
		
		/// <summary>
		/// 	Creates a new geographic point using latitude, longitude and elevation
		/// </summary>
		/// <param name="latitude">latitude in degrees</param>
		/// <param name="longitude">longitude in degrees</param>
		/// <param name="elevation">elevation in meters</param>
		public GeoPoint3( double latitude, double longitude, double elevation = 0)
		{
			this.longitude = longitude;
			this.latitude = latitude;
			this.elevation = elevation;
		}

	
		/// <summary>
		/// Initializes a new instance of the <see cref="GeoPoint3"/> class.
		/// </summary>
		public GeoPoint3():this(0,0,0){}

		/// <summary>
		/// Converts to the values to radians if they are currently degrees.
		/// </summary>
		/// <returns></returns>
		public GeoPoint3 ToRadians()
		{
			// The class does not track units: this always multiplies by pi/180. Calling ToPoint3
			// on the result converts a second time. Elevation is left unchanged.
			return new GeoPoint3(Utilities.ToRadians(Latitude), Utilities.ToRadians(Longitude), Elevation);
		}
		/// <summary>
		/// Converts to the values to degrees if they are currently radians.
		/// </summary>
		/// <returns></returns>
		public GeoPoint3 ToDegrees()
		{
			return new GeoPoint3(Utilities.ToDegrees(Latitude), Utilities.ToDegrees(Longitude), Elevation);
		}
		/// <summary>
		/// calculates the coordante on earth given the geo coordinate
		/// </summary>
		/// <returns></returns>
		public Point3 ToPoint3()
		{
			double a = Radius;
			Point3 p = new Point3(0, 0, 0);

			double h = Elevation;
		
			// Prime vertical radius of curvature. At latitude 0 it equals Radius, so (0, 0, 0)
			// maps to X = 6378137, Y = 0, Z = 0.
			double n = a / Math.Sqrt(1-(E2*Math.Sin(ToRadians().Latitude)*Math.Sin(ToRadians().Latitude)));
			p.X = (n+h) * Math.Cos(ToRadians().Latitude) * Math.Cos(ToRadians().Longitude);
			p.Y =( n + h) * Math.Cos(ToRadians().Latitude) * Math.Sin(ToRadians().Longitude);
			p.Z =( (n*0.99330562000986) + h) * Math.Sin(ToRadians().Latitude);

			

			return p;
		}
		/// <summary>
		/// projects to the xy plane
		/// </summary>
		/// <returns></returns>
		public Point3 ToPoint2()
		{
			double a = Radius;
			Point3 p = new Point3(0, 0, 0);

			// Elevation is dropped here. Z is still computed, so the point lies on the ellipsoid's
			// surface.
			double h = 0;
		
			double n = a / Math.Sqrt(1-(E2*Math.Sin(ToRadians().Latitude)*Math.Sin(ToRadians().Latitude)));
			p.X = (n+h) * Math.Cos(ToRadians().Latitude) * Math.Cos(ToRadians().Longitude);
			p.Y =( n + h) * Math.Cos(ToRadians().Latitude) * Math.Sin(ToRadians().Longitude);
			p.Z =( (n*0.99330562000986) + h) * Math.Sin(ToRadians().Latitude);

			

			return p;
		}
		/// <summary>
		/// Gets the distance between 2 geographic locations.
		/// </summary>
		/// <param name="gp1">The GP1.</param>
		/// <param name="gp2">The GP2.</param>
		/// <returns></returns>
		public static double GetDistance(IGeoPoint3 gp1, IGeoPoint3 gp2)
		{
			double distance = 0;
			Point3 p1 = gp1.ToPoint3();
			Point3 p2 = gp2.ToPoint3();
			// Straight-line distance through the earth in metres, not along the surface.
			distance = Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2) + Math.Pow(p2.Z - p1.Z, 2));
			return distance;
		}
		/// <summary>
		/// Gets the distance between 2 geographic locations without elevation.
		/// </summary>
		/// <param name="gp1">The GP1.</param>
		/// <param name="gp2">The GP2.</param>
		/// <returns></returns>
		public static double GetDistance2(IGeoPoint3 gp1, IGeoPoint3 gp2)
		{
			double distance = 0;
			// Same as GetDistance with both elevations set to 0.
			Point3 p1 = new GeoPoint3(gp1.Latitude, gp1.Longitude, 0).ToPoint3();
			Point3 p2 = new GeoPoint3(gp2.Latitude, gp2.Longitude,0).ToPoint3();
			distance = Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2) + Math.Pow(p2.Z - p1.Z, 2));
			return distance;
		}
	}
}
