/*
 * Holds the stations WeatherService.GetStations finds for a place, in server order.
 */
using System.Collections.Generic;

namespace TomShane.Velratec.Weather
{
	public class StationInfoCollection : List<StationInfo>
	{
	}
}
