/*
 * Defines a flat record for one flood station's readings, from region and station code to
 * forecast, 24-hour rainfall and status. It also declares an empty nested PageState inside the
 * FloodForecast page.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Maps;
using System.Net.Http;
using System.Net.Http.Json;
using static WeatherApp.Icons;
using static WeatherApp.CommonFunctions;

namespace WeatherApp
{
    /// <summary>
    /// Every property, including coordinates, height, flow and time, is a string, so any numeric
    /// use needs parsing first.
    /// </summary>
    public class FloodData
    {
        public string Region { get; set; }
        public string StationCode { get; set; }
        public string StationName { get; set; }
        public string Height { get; set; }
        public string Flow { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Time { get; set; }
        public string Forecast { get; set; }
        public string Rainfall24h { get; set; }
        public string StationStatus { get; set; }
    }

    public partial class FloodForecast : ContentPage
    {
        private sealed partial class PageState
        {
        }
    }

}
