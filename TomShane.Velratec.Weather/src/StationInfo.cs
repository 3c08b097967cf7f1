namespace TomShane.Velratec.Weather
{
	/// <summary>
	/// A weather station found for a place, as the weather server describes it.
	/// </summary>
	public class StationInfo
	{
		/// <summary>
		/// Attributes missing from the server's reply stay null. In that case Distance is 0 and
		/// Airport is false.
		/// </summary>
		public string Name { get; set; }
		public string Country { get; set; }
		public string State { get; set; }
		public string City { get; set; }
		/// <summary>
		/// Distance of the station from the place asked for, in metres.
		/// </summary>
		public double Distance { get; set; }
		public bool Airport { get; set; }
	}
}
