/*
 * Holds one sample of a track: timestamp, elapsed and stop times, geographic position, paired Raw*
 * and adjusted values (display names marked [A]), and channels such as heart rate, cadence, power
 * and temperature. The Latitude, Longitude and Elevation setters each rebuild a cached Cartesian
 * point from all three coordinates, and that point backs X, Y, Z and ToPoint3. The cached point is
 * excluded from serialization and rebuilt after deserialization. The other setters go through
 * SetPropertyValue, which only assigns the field, and GetMemberValue and SetMemberValue reach any
 * public property by name through reflection.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using TomShane.Velratec.Core;

namespace TomShane.Velratec
{
	[Serializable]
	class TrackPoint : TomShane.Velratec.Core.IPoint3, TomShane.Velratec.Core.IGeoPoint3
	{
		private int no;
		/// <summary>
		/// New points start in split 1 rather than 0.
		/// </summary>
		private int split = 1;
		
		private DateTime time;
		private TimeSpan elapsedTime;
		private TimeSpan elapsedStops;
		private TimeSpan duration;
		private double latitude;
		private double longitude;
		private double elevation;
		private double rawElevation;
		private double rawDistance;
		private double rawSpeed;
		private double rawGradient;
		
		private double distance;
		private double flatDistance;
		private double length;
		private double flatLength;
		private double ascent;
		private double gradient;
		private double speed;
		private double bearing;
		private double heartRate;
		private double cadence;
		private double power;
		private double temperature;
		private bool stop;

		/// <summary>
		/// Derived from latitude, longitude and elevation, so it is skipped when serializing and
		/// recomputed in OnDeserialized. It has to be rebuilt whenever one of those three fields
		/// changes.
		/// </summary>
		[NonSerialized()]
		private Point3 point;

		[LocalizableDisplayName("No.")]
		public int No
		{
			get { return no; }
			set { SetPropertyValue<int>("No", ref no, value); }
		}

		[LocalizableDisplayName("Time")]
		public DateTime Time
		{
			get { return time; }
			set { SetPropertyValue<DateTime>("Time", ref time, value); }
		}
		
		[LocalizableDisplayName("Duration")]
		public TimeSpan Duration
		{
			get { return duration; }
			set { SetPropertyValue<TimeSpan>("Duration", ref duration, value); }
		}

		[LocalizableDisplayName("Elapsed Time")]
		public TimeSpan ElapsedTime {
			get { return elapsedTime; }
			set { SetPropertyValue<TimeSpan>("ElapsedTime", ref elapsedTime, value); }
		}
			
		public TimeSpan ElapsedStops
		{
			get { return elapsedStops; }
			set { SetPropertyValue<TimeSpan>("ElapsedStops", ref elapsedStops, value); }
		}

		[LocalizableDisplayName("Latitude")]
		public double Latitude
		{
			get { return latitude; }
			// Setting any coordinate recomputes the whole point from the current three fields, so
			// X, Y and Z follow the stored coordinates after each change.
			set { latitude = value; point = new GeoPoint3(latitude, longitude, elevation).ToPoint3(); }
		}

		[LocalizableDisplayName("Longitude")]
		public double Longitude
		{
			get { return longitude; }
			set { longitude = value; point = new GeoPoint3(latitude, longitude, elevation).ToPoint3(); }
		}

		/// <summary>
		/// The display name Elevation belongs to this raw value; the adjusted value is labelled
		/// Elevation [A].
		/// </summary>
		[LocalizableDisplayName("Elevation")]
		public double RawElevation
		{
			get { return rawElevation; }
			set { SetPropertyValue<double>("RawElevation", ref rawElevation, value); }
		}

		[LocalizableDisplayName("Distance")]
		public double RawDistance
		{
			get { return rawDistance; }
			set { SetPropertyValue<double>("RawDistance", ref rawDistance, value); }
		}

		[LocalizableDisplayName("Speed")]
		public double RawSpeed
		{
			get { return rawSpeed; }
			set { SetPropertyValue<double>("RawSpeed", ref rawSpeed, value); }
		}

		[LocalizableDisplayName("Gradient")]
		public double RawGradient
		{
			get { return rawGradient; }
			set { SetPropertyValue<double>("RawGradient", ref rawGradient, value); }
		}
		
		[LocalizableDisplayName("Elevation [A]")]
		public double Elevation
		{
			get { return elevation; }
			set { elevation = value; point = new GeoPoint3(latitude, longitude, elevation).ToPoint3(); }
		}		
		
		[LocalizableDisplayName("Distance [A]")]
		public double Distance
		{
			get { return distance; }
			set { SetPropertyValue<double>("Distance", ref distance, value); }
		}

		public double FlatDistance
		{
			get { return flatDistance; }
			set { SetPropertyValue<double>("FlatDistance", ref flatDistance, value); }
		}

		[LocalizableDisplayName("Length")]
		public double Length
		{
			get { return length; }
			set { SetPropertyValue<double>("Length", ref length, value); }
		}

		public double FlatLength
		{
			get { return flatLength; }
			set { SetPropertyValue<double>("FlatLength", ref flatLength, value); }
		}

		[LocalizableDisplayName("Ascent")]
		public double Ascent
		{
			get { return ascent; }
			set { SetPropertyValue<double>("Ascent", ref ascent, value); }
		}
		
		[LocalizableDisplayName("Gradient [A]")]
		public double Gradient
		{
			get { return gradient; }
			set { SetPropertyValue<double>("Gradient", ref gradient, value); }
		}
		
		[LocalizableDisplayName("Bearing")]
		public double Bearing
		{
			get { return bearing; }
			set { SetPropertyValue<double>("Bearing", ref bearing, value); }
		}
		
		[LocalizableDisplayName("Speed [A]")]
		public double Speed
		{
			get { return speed; }
			set { SetPropertyValue<double>("Speed", ref speed, value); }
		}

		[LocalizableDisplayName("Heart Rate")]
		public double HeartRate
		{
			get { return heartRate; }
			set { SetPropertyValue<double>("HeartRate", ref heartRate, value); }
		}

		[LocalizableDisplayName("Cadence")]
		public double Cadence
		{
			get { return cadence; }
			set { SetPropertyValue<double>("Cadence", ref cadence, value); }
		}

		[LocalizableDisplayName("Power")]
		public double Power
		{
			get { return power; }
			set { SetPropertyValue<double>("Power", ref power, value); }
		}

		[LocalizableDisplayName("Temperature")]
		public double Temperature
		{
			get { return temperature; }
			set { SetPropertyValue<double>("Temperature", ref temperature, value); }
		}
		
		[LocalizableDisplayName("Split")]
		public int Split
		{
			get { return split; }
			set { SetPropertyValue<int>("Split", ref split, value); }
		}

		[LocalizableDisplayName("Stop")]
		public bool Stop
		{
			get { return stop; }
			set { SetPropertyValue<bool>("Stop", ref stop, value); }
		}
		
		public double X { get { return point.X; } }
		public double Y { get { return point.Y; } }
		public double Z { get { return point.Z; } }

		public TrackPoint()
		{
			// Gives X, Y and Z a value to return before any coordinate is set.
			point = new Point3();
		}

		/// <summary>
		/// Copies every property through its setter. Elevation, Latitude and Longitude each rebuild
		/// the point, and the last of them sees all three copied values, so the copy's point
		/// matches the source coordinates in any order.
		/// </summary>
		public TrackPoint(TrackPoint point) : this()
		{
			this.No = point.No;
			this.Ascent =point.Ascent;
			this.Bearing = point.Bearing;
			this.Cadence = point.Cadence;
			this.Distance = point.Distance;
			this.Duration = point.Duration;
			this.ElapsedStops = point.ElapsedStops;
			this.ElapsedTime = point.ElapsedTime;
			this.Elevation = point.Elevation;
			this.FlatDistance = point.FlatDistance;
			this.FlatLength = point.FlatLength;
			this.Gradient = point.Gradient;
			this.HeartRate = point.HeartRate;
			this.Latitude = point.Latitude;
			this.Length = point.Length;
			this.Longitude = point.Longitude;
			this.Power = point.Power;
			this.RawDistance = point.RawDistance;
			this.RawElevation = point.RawElevation;
			this.RawGradient = point.RawGradient;
			this.RawSpeed = point.RawSpeed;
			this.Speed = point.Speed;
			this.Split = point.Split;
			this.Stop = point.Stop;
			this.Temperature = point.Temperature;
			this.Time = point.Time;
		}


		/// <summary>
		/// Only stores the value and returns true; there is no equality check and no change
		/// notification.
		/// </summary>
		public bool SetPropertyValue<T>(string propertyName, ref T newValue, T value)
		{
			newValue = value;
			return true;
		}

		public object GetMemberValue(string property)
		{
			// Looks the property up by its exact name on the runtime type. An unknown name makes
			// GetProperty return null, so the call throws NullReferenceException.
			return this.GetType().GetProperty(property).GetValue(this, null);
		}
		
		public void SetMemberValue(string property, object value)
		{
			// The value is not converted, so it must already have the property's type, e.g. an int
			// for Split; a boxed int for a double property makes SetValue throw ArgumentException.
			// Setting Latitude, Longitude or Elevation this way still rebuilds the point.
			this.GetType().GetProperty(property).SetValue(this, value, null);
		}
		
		[System.Runtime.Serialization.OnSerializing]
		void OnSerializing(System.Runtime.Serialization.StreamingContext context)
		{
		}
		
		[System.Runtime.Serialization.OnDeserialized]
		void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
		{
			// Deserialization restores the fields without running the constructor, and the point
			// was not stored, so it is recomputed here from the restored coordinates.
			point = new GeoPoint3(latitude, longitude, elevation).ToPoint3();
		}


		public Point3 ToPoint3()
		{
			// Returns the point cached at the last coordinate change rather than recomputing it.
			return point;
		}
	}
}
