/*
 * A persisted weather station record holding a key, name, country, state, city, a distance and an
 * airport flag. Size caps each text column. Every property only stores its value through change
 * notification and adds no further logic.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Repository;
namespace TomShane.Velratec.Model {
	[Persistent("WeatherStations")]
	class WeatherStation : BaseObject {
		[Size(64)]
		[LocalizableDisplayName("WeatherStation.Key")]
		public string Key {
			get { return key; }
			set { SetPropertyValue("Key", ref key, value); }
		}
		[Size(32)]
		[LocalizableDisplayName("WeatherStation.Name")]
		public string Name {
			get { return name; }
			set { SetPropertyValue("Name", ref name, value); }
		}
		[Size(32)]
		[LocalizableDisplayName("WeatherStation.Country")]
		public string Country {
			get { return country; }
			set { SetPropertyValue("Country", ref country, value); }
		}
		[LocalizableDisplayName("WeatherStation.State")]
		[Size(32)]
		public string State {
			get { return state; }
			set { SetPropertyValue("State", ref state, value); }
		}
		[Size(32)]
		[LocalizableDisplayName("WeatherStation.City")]
		public string City {
			get { return city; }
			set { SetPropertyValue("City", ref city, value); }
		}
		[LocalizableDisplayName("WeatherStation.Distance")]
		public double Distance {
			get { return distance; }
			set { SetPropertyValue("Distance", ref distance, value); }
		}
		[LocalizableDisplayName("WeatherStation.Airport")]
		public bool Airport {
			get { return airport; }
			set { SetPropertyValue("Airport", ref airport, value); }
		}
		public WeatherStation() { }
		public WeatherStation(Session session) : base(session) { }
		string key;
		string name;
		string country;
		string state;
		string city;
		double distance;
		bool airport;
	}
}
