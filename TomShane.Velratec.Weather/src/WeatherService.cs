using System;
using System.Configuration;
using System.Globalization;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace TomShane.Velratec.Weather
{
	/// <summary>
	/// Client of the weather server: finds the stations of a place and their observations.
	/// The server's address is the "WeatherServer" setting in the appSettings of the program's
	/// config file (where ConfigFile keeps its settings). The original online service can't be had
	/// here; stubs/WeatherServer is a local stand-in that answers the same requests.
	/// </summary>
	public class WeatherService : IDisposable
	{
		public const string ServerSetting = "WeatherServer";

		/// <summary>
		/// WebClient does not allow overlapping requests, so one service should not be shared by
		/// concurrent callers.
		/// </summary>
		WebClient client = new WebClient();

		public WeatherService(bool detectProxy)
		{
			// A null proxy connects directly. DefaultWebProxy uses the system's proxy settings.
			client.Proxy = detectProxy ? WebRequest.DefaultWebProxy : null;
			client.Encoding = Encoding.UTF8;
		}

		/// <summary>
		/// Returns the stations near a place given as "Country/City" (English names).
		/// </summary>
		public StationInfoCollection GetStations(string place)
		{
			StationInfoCollection list = new StationInfoCollection();
			// The whole place is escaped, so the "/" in "Country/City" is sent as %2F.
			foreach (XElement e in Get("stations?place=" + Uri.EscapeDataString(place)).Elements("station"))
			{
				list.Add(new StationInfo
				{
					Name = (string)e.Attribute("name"),
					Country = (string)e.Attribute("country"),
					State = (string)e.Attribute("state"),
					City = (string)e.Attribute("city"),
					Distance = (double?)e.Attribute("distance") ?? 0,
					Airport = (bool?)e.Attribute("airport") ?? false
				});
			}
			return list;
		}

		/// <summary>
		/// Returns the station's observation nearest to the given time, or null if it has none.
		/// </summary>
		public Weather GetWeather(string station, DateTime time)
		{
			// The time is sent to the second, with no time zone.
			XElement e = Get(string.Format("weather?station={0}&time={1}", Uri.EscapeDataString(station),
				Uri.EscapeDataString(XmlConvert.ToString(time, "yyyy-MM-ddTHH:mm:ss")))).Element("observation");
			if (e == null)
				return null;
			return new Weather
			{
				Time = XmlConvert.ToDateTime((string)e.Attribute("time"), "yyyy-MM-ddTHH:mm:ss"),
				Temperature = (double)e.Attribute("temperature"),
				Conditions = (WeatherConditions)Enum.Parse(typeof(WeatherConditions), (string)e.Attribute("conditions"), true)
			};
		}

		XElement Get(string query)
		{
			string server = ConfigurationManager.AppSettings[ServerSetting];
			if (string.IsNullOrEmpty(server))
				throw new InvalidOperationException("No weather server is set (appSettings key " + ServerSetting + ").");
			return XElement.Parse(client.DownloadString(new Uri(new Uri(server.TrimEnd('/') + "/"), query)));
		}

		public void Dispose()
		{
			client.Dispose();
		}
	}
}
