/*
 * Plain data holder pairing one observation's time, date, temperature, huminity, wind speed and
 * icon URL strings with a list of Forecast entries.
 */
using System.Collections.Generic;
using WeatherApp.Yahoo;

namespace WeatherApp.WeatherCode.Classes
{
    public class PanoramaItemObject
    {
        public string observation_time { get; set; }
        public string date { get; set; }
        public string temperature { get; set; }
        public string huminity { get; set; }
        public string windspeed { get; set; }
        public string weatherIconUrl { get; set; }
        public List<Forecast> forecasts { get; set; }
    }
}
