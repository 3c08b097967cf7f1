/*
 * Writes a small weather XML document to a temporary file, serves it through WeatherServer on the
 * test port, and checks that WeatherService returns the stations listed under a region key and the
 * observation nearest a given time. Server and service are disposed by their using blocks before
 * the file is deleted.
 */
using System;
using System.IO;
using System.Linq;
using TomShane.Velratec.Weather;
using Xunit;

namespace TomShane.Velratec.Tests
{
	public class WeatherServiceTests
	{
		// the tests' config file points WeatherService at this port (App.config)
		const int Port = 48470;

		/// <summary>
		/// Two stations share one key, so a region yields a list; Letna has no observations, which
		/// is what makes its weather lookup come back null below.
		/// </summary>
		const string Data = @"<weather>
  <station key='Czech Republic/Prague' name='LKPR' country='Czech Republic' state='' city='Prague-Ruzyne' distance='11000' airport='true'>
    <observation time='2012-06-02T08:00:00' temperature='14.0' conditions='Cloudy' />
    <observation time='2012-06-02T11:00:00' temperature='18.5' conditions='Clear' />
  </station>
  <station key='Czech Republic/Prague' name='Letna' country='Czech Republic' state='P' city='Prague' distance='2500' airport='false' />
  <station key='Germany/Berlin' name='EDDT' country='Germany' state='BE' city='Berlin-Tegel' distance='8000' airport='true'>
    <observation time='2012-06-02T10:00:00' temperature='9.5' conditions='Rain' />
  </station>
</weather>";

		[Fact]
		public void StationsAndWeatherOfARegionComeFromTheServer()
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, Data);
			try
			{
				using (var server = new WeatherServer.WeatherServer(file, Port))
				using (var service = new WeatherService(false))
				{
					server.Start();

					// the region's key as ActivityRegionsView builds it: English country name / city
					var stations = service.GetStations("czech republic/Prague");
					// LKPR comes first although Letna's 2500 is smaller than 11000, so stations
					// are expected in file order, not sorted by distance.
					Assert.Equal(new[] { "LKPR", "Letna" }, stations.Select(x => x.Name));
					var s = stations[0];
					Assert.Equal(("Czech Republic", "", "Prague-Ruzyne", 11000d, true), (s.Country, s.State, s.City, s.Distance, s.Airport));
					Assert.False(stations[1].Airport);
					// A key with no stations gives an empty list, not null.
					Assert.Empty(service.GetStations("Czech Republic/Brno"));

					// the observation nearest to the activity's time
					var w = service.GetWeather("LKPR", new DateTime(2012, 6, 2, 10, 20, 0));
					// 10:20 is 40 minutes from the 11:00 observation and 140 minutes from the
					// 08:00 one, so the later observation wins.
					Assert.Equal(new DateTime(2012, 6, 2, 11, 0, 0), w.Time);
					Assert.Equal(18.5, w.Temperature);
					Assert.Equal(WeatherConditions.Clear, w.Conditions);
					// A time before every observation picks the earliest one.
					Assert.Equal(WeatherConditions.Cloudy, service.GetWeather("LKPR", new DateTime(2012, 6, 1)).Conditions);
					Assert.Null(service.GetWeather("Letna", new DateTime(2012, 6, 2, 10, 0, 0)));
				}
			}
			finally
			{
				// Runs after both usings have disposed server and service, and also when an
				// assertion fails.
				File.Delete(file);
			}
		}
	}
}
