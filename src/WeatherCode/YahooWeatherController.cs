using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Xml.Linq;
using WeatherApp.Properties;
using WeatherApp.WeatherCode.Classes;
using WeatherApp.Yahoo;

namespace WeatherApp.WeatherCode
{
    /// <summary>
    /// Takes the place suggestions and the weather from the weather services to the program's
    /// own classes.
    /// </summary>
    public static class YahooWeatherController
    {
        /// <summary>
        /// Raised on the thread that called LoadLocations, with the List&lt;string&gt; of place
        /// names as the sender.
        /// </summary>
        public static event RoutedEventHandler LocationsLoaded;

        /// <summary>
        /// Asks the place search, off the calling thread, for the places whose names start with the
        /// text. The answer comes through LocationsLoaded; a failed search raises nothing.
        /// </summary>
        public static void LoadLocations(string p_Text)
        {
            WebClient downloader = new WebClient();
            downloader.DownloadStringCompleted += new DownloadStringCompletedEventHandler(downloader_DownloadStringCompleted);
            downloader.DownloadStringAsync(new Uri(Settings.Default.PlacesUrl + "?q=" + Uri.EscapeDataString(p_Text), UriKind.Absolute));
        }

        static void downloader_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error == null && LocationsLoaded != null)
            {
                List<string> names = XDocument.Parse(e.Result).Root.Elements("place").Select(p => p.Value).ToList();
                LocationsLoaded(names, new RoutedEventArgs());
            }
        }

        /// <summary>
        /// Today's figures from the loaded weather; the low and high are those of today's forecast.
        /// </summary>
        public static WeatherAppToday GetToday(Weather p_Weather)
        {
            WeatherAppToday today = new WeatherAppToday();
            today.CurrentCenti = p_Weather.Condition.Temperature;
            today.TypeOfDay = p_Weather.Condition.Text;
            today.ConditionCode = p_Weather.Condition.Code;
            today.YahooImage = p_Weather.Condition.Image;
            today.WindSpeed = p_Weather.Wind.Speed;
            today.Chill = p_Weather.Wind.Chill;
            today.MinCentiHumadity = p_Weather.Atmosphere.Humidity;
            today.MaxCentiHumadity = p_Weather.Atmosphere.Humidity;
            today.SunRise = p_Weather.Astronomy.Sunrise;
            today.SunSet = p_Weather.Astronomy.Sunset;
            today.Date = p_Weather.Condition.Date;
            today.LastBuilDate = p_Weather.LastBuildDate;
            foreach (ForecastDay day in p_Weather.Forecast.Days)
            {
                if (day.Date == DateTime.Today)
                {
                    today.MinCentiTemp = day.Low;
                    today.MaxCentiTemp = day.High;
                }
            }
            return today;
        }

        /// <summary>
        /// The forecast days from tomorrow on, in the order of the forecast.
        /// </summary>
        public static List<WeatherDay> GetDays(Weather p_Weather)
        {
            List<WeatherDay> days = new List<WeatherDay>();
            foreach (ForecastDay day in p_Weather.Forecast.Days)
            {
                if (day.Date > DateTime.Today)
                {
                    days.Add(new WeatherDay
                    {
                        Date = day.Date,
                        MinCentiTemperatue = day.Low,
                        MaxCentiTemperature = day.High,
                        WeatherType = day.Text,
                        ConditionCode = day.Code
                    });
                }
            }
            return days;
        }
    }
}
