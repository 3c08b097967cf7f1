namespace TomShane.Velratec.Weather {
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
    

    /// <summary>
    /// WeatherConditions defines the available weather conditions
    /// </summary>
    public enum WeatherConditions {
        /// <summary>
        /// Used to indicate weather has not been determined / checked.
        /// </summary>
        None = 0,

        /// <summary>
        /// Weather condition is clear.
        /// </summary>
        Clear = 1,

        /// <summary>
        /// Weather condition is cloudy.
        /// </summary>
        Cloudy = 2,

        /// <summary>
        /// Weather condition consists of flurries (intermittant snow)
        /// </summary>
        Flurries = 3,

        /// <summary>
        /// Weather condition is foggy.
        /// </summary>
        Fog = 4,

        /// <summary>
        /// Weather condition is hazy.
        /// </summary>
        Hazy = 5,

        /// <summary>
        /// Weather condition is rain.
        /// </summary>
        Rain = 6,

        /// <summary>
        /// Weather condition is sleet.
        /// </summary>
        Sleet = 7,

        /// <summary>
        /// Weather condition is snow.
        /// </summary>
        Snow = 8,

        /// <summary>
        /// Weather condition is sunny.
        /// </summary>
        Sunny = 9,

        /// <summary>
        /// Weather condition includes thunderstorms.
        /// </summary>
        Thunderstorms = 10,

        /// <summary>
        /// Indicates the temperature is from indoors.
        /// </summary>
        Indoors = 254,
        
        /// <summary>
        /// Weather condition defined by other.
        /// </summary>
        Other = 255
    }
}
