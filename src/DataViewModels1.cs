/*
 * Holds a fixed table of twelve monthly climate records that is built once in the constructor,
 * with no input and no calculation. The outer class only exposes the list, and the nested
 * DarWeather class is a plain record of one month's values: a month label and ten numbers. Nothing
 * is read from settings or fetched, so a new instance always yields the same twelve entries, in
 * calendar order.
 */
using System.Collections.Generic;
namespace WeatherApp
{
    public class DataViewModels1
    {

            /// <summary>
            /// The constructor fills this list, so it is not null on a new instance. Its setter is
            /// public, so callers can still replace it, including with null.
            /// </summary>
            public List<DarWeather> Data_DarWeather_Categories { get; set; }


            public DataViewModels1()
            {
                // The entries run January to December, so an item's index is its month number
                // minus one. Code that reads them by position depends on that order staying
                // intact.
                Data_DarWeather_Categories = new List<DarWeather>
                {
                    new DarWeather
                {
                  // Each Temp_Ave lies within 0.05 of the midpoint of Temp_Max and Temp_Min. For
                  // January, (32.0 + 25.4) / 2 = 28.7, and for July, (28.7 + 21.6) / 2 = 25.15,
                  // which is stored as 25.1. Keep them consistent when editing a row.
                  Month = "Jan", Temp_Ave = 28.7, Temp_Max = 32.0, Temp_Min = 25.4, Water_Temp = 27.0, precipitation = 65.7, precipitation_days = 10.0, sunshineMonthly = 238.0, sunshineDaily = 7.9, windspeed = 4.0, humidity = 77.0
                },
                new DarWeather
                {
                  Month = "Feb", Temp_Ave = 28.9, Temp_Max = 32.4, Temp_Min = 25.4, Water_Temp = 28.0, precipitation = 72.2, precipitation_days = 4.6, sunshineMonthly = 221.0, sunshineDaily = 7.4, windspeed = 3.0, humidity = 75.0
                },
                new DarWeather
                {
                  Month = "Mar", Temp_Ave = 28.4, Temp_Max = 31.7, Temp_Min = 25.0, Water_Temp = 29.0, precipitation = 170.9, precipitation_days = 11.8, sunshineMonthly = 212.0, sunshineDaily = 7.1, windspeed = 2.0, humidity = 79.0
                },
                new DarWeather
                {
                  Month = "Apr", Temp_Ave = 27.3, Temp_Max = 30.3, Temp_Min = 24.3, Water_Temp = 28.0, precipitation = 230.1, precipitation_days = 16.6, sunshineMonthly = 154.0, sunshineDaily = 5.1, windspeed = 1.0, humidity = 83.0
                },
                new DarWeather
                {
                  Month = "May", Temp_Ave = 26.5, Temp_Max = 29.5, Temp_Min = 23.4, Water_Temp = 27.0, precipitation = 147.2, precipitation_days = 13.7, sunshineMonthly = 215.0, sunshineDaily = 7.2, windspeed = 2.0, humidity = 81.0
                },
                new DarWeather
                {
                  Month = "Jun", Temp_Ave = 25.7, Temp_Max = 29.1, Temp_Min = 22.3, Water_Temp = 26.0, precipitation = 45.3, precipitation_days = 5.7, sunshineMonthly = 225.0, sunshineDaily = 7.5, windspeed = 2.0, humidity = 78.0
                },
                new DarWeather
                {
                  Month = "Jul", Temp_Ave = 25.1, Temp_Max = 28.7, Temp_Min = 21.6, Water_Temp = 25.0, precipitation = 31.5, precipitation_days = 5.8, sunshineMonthly = 226.0, sunshineDaily = 7.5, windspeed = 3.0, humidity = 77.0
                },
                new DarWeather
                {
                  Month = "Aug", Temp_Ave = 25.1, Temp_Max = 28.9, Temp_Min = 21.4, Water_Temp = 25.0, precipitation = 33.6, precipitation_days = 5.4, sunshineMonthly = 269.0, sunshineDaily = 9.0, windspeed = 3.0, humidity = 76.0
                },
                new DarWeather
                {
                  Month = "Sep", Temp_Ave = 25.8, Temp_Max = 29.8, Temp_Min = 21.7, Water_Temp = 25.0, precipitation = 32.9, precipitation_days = 4.7, sunshineMonthly = 254.0, sunshineDaily = 8.5, windspeed = 3.0, humidity = 75.0
                },
                new DarWeather
                {
                  Month = "Oct", Temp_Ave = 26.8, Temp_Max = 30.7, Temp_Min = 22.9, Water_Temp = 26.0, precipitation = 67.7, precipitation_days = 6.8, sunshineMonthly = 277.0, sunshineDaily = 9.2, windspeed = 3.0, humidity = 76.0
                },
                new DarWeather
                {
                  Month = "Nov", Temp_Ave = 27.5, Temp_Max = 31.0, Temp_Min = 24.0, Water_Temp = 27.0, precipitation = 105.6, precipitation_days = 8.6, sunshineMonthly = 251.0, sunshineDaily = 8.4, windspeed = 3.0, humidity = 77.0
                },
                new DarWeather
                {
                  Month = "Dec", Temp_Ave = 28.2, Temp_Max = 31.6, Temp_Min = 24.9, Water_Temp = 27.0, precipitation = 108.8, precipitation_days = 12.4, sunshineMonthly = 240.0, sunshineDaily = 8.0, windspeed = 3.0, humidity = 77.0
                }
            };
            }

        /// <summary>
        /// DarWeather is nested, so code outside this class must name it
        /// DataViewModels1.DarWeather.
        /// </summary>
        public class DarWeather
        {
            /// <summary>
            /// Month holds a three-letter label, not a number or a date, so it gives no ordering of
            /// its own.
            /// </summary>
            public string Month{ get; set; }
            public double Temp_Ave { get; set; }
            public double Temp_Max { get; set; }
            public double Temp_Min { get; set; }
            /// <summary>
            /// Each sunshineDaily value matches sunshineMonthly / 30 to one decimal, whatever the
            /// month's real length. For example, February is 221 / 30 = 7.37, stored as 7.4.
            /// </summary>
            public double sunshineMonthly { get; set; }
            public double sunshineDaily { get; set; }
            public double windspeed { get; set; }
            public double Water_Temp { get; set; }
            public double precipitation { get; set; }
            public double precipitation_days { get; set; }
            public double humidity { get; set; }
        }
    }
}
