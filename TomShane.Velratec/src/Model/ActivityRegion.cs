using TomShane.Velratec.Core;
using System.Globalization;
using DevExpress.Xpo;

namespace TomShane.Velratec.Model
{
    /// <summary>
    /// Map region data.
    /// </summary>
    [Persistent("ActivityRegions")]
    [DeferredDeletion(true)]
    class ActivityRegion : BaseObject
    {
        /// <summary>
        /// The default name comes from the localized string table, so a new region shows a
        /// translated placeholder until the user renames it.
        /// </summary>
        string name = Global.Strings["Data.NewActivityRegion"];
        /// <summary>
        /// Defaults to the two-letter ISO region code of the current machine, which fits the
        /// Size(2) column of Country.
        /// </summary>
        string country = RegionInfo.CurrentRegion.TwoLetterISORegionName;
        string city;
        WeatherStation station;

        /// <summary>
        /// The name of this activity region.
        /// </summary>
        [Size(64)]
        [LocalizableDisplayName("ActivityRegion.Name")]
        public string Name { get { return name; } set { SetPropertyValue("Name", ref name, value); } }

        /// <summary>
        /// The ISO 3166-1 alpha-2 code for the country of this activity region.
        /// </summary>
        [Size(2)]
        [LocalizableDisplayName("ActivityRegion.Country")]
        public string Country { get { return country; } set { SetPropertyValue("Country", ref country, value); } }

        /// <summary>
        /// The city name that specifies the location for activities to be considered part of this activity region.
        /// </summary>
        [Size(64)]
        [LocalizableDisplayName("ActivityRegion.City")]
        public string City { get { return city; } set { SetPropertyValue("City", ref city, value); } }

        /// <summary>
        /// The weather station supplying weather observations for activities in this activity region.
        /// </summary>
        [LocalizableDisplayName("ActivityRegion.WeatherStation")]
        public WeatherStation Station { get { return station; } set { SetPropertyValue("Station", ref station, value); } }

        /// <summary>
        /// Creates a new activity region.
        /// </summary>
        public ActivityRegion() { }

        /// <summary>
        /// Creates a new activity region.
        /// </summary>
        public ActivityRegion(Session session) : base(session) { }
    }
}
