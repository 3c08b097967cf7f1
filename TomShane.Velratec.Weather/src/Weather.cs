using System;

namespace TomShane.Velratec.Weather
{
	/// <summary>
	/// A weather observation of a station.
	/// </summary>
	public class Weather
	{
		/// <summary>
		/// The time of the returned observation, which can differ from the time asked for.
		/// </summary>
		public DateTime Time { get; set; }
		/// <summary>
		/// Temperature in degrees Celsius.
		/// </summary>
		public double Temperature { get; set; }
		public WeatherConditions Conditions { get; set; }
	}
}
