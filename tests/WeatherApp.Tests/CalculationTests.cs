/*
 * Checks the program's calculations with no service behind them: time display, unit conversions,
 * the minutes since the last update, the picture chosen for a condition and place suggestions,
 * each from fixed inputs with hand-worked answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WeatherApp.Definitions;
using WeatherApp.Utility;
using WeatherApp.WeatherCode.Classes;
using WeatherApp.Yahoo;
using Xunit;

namespace WeatherApp.Tests
{
    public class CalculationTests
    {
        /// <summary>
        /// Midnight and noon are the edge cases: hour 0 shows as 12 am and hour 12 as 12 pm.
        /// </summary>
        [Theory]
        [InlineData(0, 0, "12:00 am")]
        [InlineData(12, 0, "12:00 pm")]
        [InlineData(9, 45, "9:45 am")]
        [InlineData(23, 45, "11:45 pm")]
        public void SunTimesShowInTwelveHourForm(int hour, int minute, string expected)
        {
            Assert.Equal(expected, Utilities.ConvertTO12(new DateTime(2026, 12, 18, hour, minute, 0)));
        }

        [Fact]
        public void TodayConvertsToFahrenheitAndMiles()
        {
            var today = new WeatherAppToday { CurrentCenti = 20, MinCentiTemp = 10, MaxCentiTemp = 30, Chill = -10, WindSpeed = 10 };

            // Each Fahrenheit value is C × 9/5 + 32, so 20 gives 68 and a chill of −10 gives 14;
            // 10 km/h is expected as exactly 6.21 mph.
            Assert.Equal(68, today.CurrentForen);
            Assert.Equal(50, today.MinForenTemp);
            Assert.Equal(86, today.MaxForenTemp);
            Assert.Equal(14, today.ChillinForen);
            Assert.Equal(6.21, today.WindSpeedMiles);
        }

        [Fact]
        public void LastUpdateCountsEveryMinuteBetweenTheLastTwoDates()
        {
            var today = new WeatherAppToday { Date = new DateTime(2026, 12, 18, 9, 0, 0) };
            // The second assignment is measured against the first: 9:00 to 10:05 is 65 minutes.
            today.Date = new DateTime(2026, 12, 18, 10, 5, 0);

            Assert.Equal(65, today.LastUpdate);
        }

        [Fact]
        public void DayConvertsToFahrenheit()
        {
            var day = new WeatherDay { MinCentiTemperatue = 10, MaxCentiTemperature = 20 };

            Assert.Equal(50, day.MinForenTemp);
            Assert.Equal(68, day.MaxForenTemp);
            // ForenTemp is expected to be 59, the Fahrenheit of 15, midway between the day's low
            // and high.
            Assert.Equal(59, day.ForenTemp);
        }

        [Fact]
        public void OnlyTodayGetsTheConditionPicture()
        {
            Assert.Equal("/Images/Cloudy1.png", ImageConvertor.GetImage(Weather.ConditionCodes.Cloudy, ModuleTypes.Today));
            // The same Cloudy code gives a different picture for the detail module, and
            // NotAvailable gives an empty path.
            Assert.Equal("/Images/rainy1.png", ImageConvertor.GetImage(Weather.ConditionCodes.Cloudy, ModuleTypes.Detail));
            Assert.Equal("", ImageConvertor.GetImage(Weather.ConditionCodes.NotAvailable, ModuleTypes.Today));
        }

        [Fact]
        public void PlacesAreSuggestedByTheirStartWithoutCase()
        {
            var provider = new SimpleStaticDataProvider(new List<string> { "Berlin", "Bangkok", "BERN", "Abe" });

            // Abe is left out because the pattern must start the name; BERN matches without case,
            // and the list order is kept.
            Assert.Equal(new[] { "Berlin", "BERN" }, provider.GetItems("be").ToArray());
        }
    }
}
