using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using WeatherApp.Controls;
using WeatherApp.Properties;
using WeatherApp.WeatherCode.Classes;
using WeatherApp.Yahoo;
using WeatherServices;
using Xunit;

namespace WeatherApp.Tests
{
    /// <summary>
    /// Starts the stand-in services on a free loopback port, with two places of its own, and
    /// points the program's settings at them.
    /// </summary>
    public class StandInServices : IDisposable
    {
        /// <summary>
        /// Lyon has two forecast days, and the loopback address maps to Lyon, which the location
        /// test depends on.
        /// </summary>
        const string Data = @"<data>
  <place city='Paris' region='IDF' country='France' lat='48.85' long='2.35'>
    <condition text='Cloudy' code='26' temp='7' chill='4' direction='200' speed='19' humidity='87' visibility='900' pressure='1008' rising='2' sunrise='8:40 am' sunset='4:56 pm' />
    <day low='3' high='8' text='Cloudy' code='26' />
  </place>
  <place city='Lyon' region='ARA' country='France' lat='45.76' long='4.84'>
    <condition text='Light Snow Showers' code='14' temp='-1' chill='-5' direction='10' speed='12' humidity='78' visibility='500' pressure='1021' rising='1' sunrise='8:20 am' sunset='5:01 pm' />
    <day low='-3' high='2' text='Snow' code='16' />
    <day low='-4' high='1' text='Sunny' code='32' />
  </place>
  <address ip='127.0.0.1' city='Lyon' />
</data>";

        readonly string dataFile = Path.GetTempFileName();
        readonly WeatherServer server;

        public StandInServices()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint; the
            // probe is then stopped so HttpListener can bind the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            File.WriteAllText(dataFile, Data);
            server = new WeatherServer(prefix, dataFile);
            server.Start();
            Settings.Default["WeatherUrl"] = prefix + "forecastrss";
            Settings.Default["CheckIpUrl"] = prefix + "checkip";
            // The server reads the last path segment after /xml/ as the address to look up.
            Settings.Default["GeoIpUrl"] = prefix + "xml/";
        }

        public void Dispose()
        {
            server.Dispose();
            File.Delete(dataFile);
        }
    }

    public class ServiceTests : IClassFixture<StandInServices>
    {
        [Fact]
        public void WeatherLoadsEveryPieceOfThePlaceAsked()
        {
            // A lowercase city inside a full name still matches, since the server compares full
            // names without case.
            var weather = new Weather("lyon, ARA, France");

            Assert.Equal("Lyon", weather.Location.City);
            Assert.Equal("France", weather.Location.Country);
            Assert.Equal(45.76m, weather.Geography.Lattitude);
            Assert.Equal(4.84m, weather.Geography.Longitude);
            Assert.Equal(new double[] { -5, 10, 12 }, new[] { weather.Wind.Chill, weather.Wind.Direction, weather.Wind.Speed });
            Assert.Equal(78, weather.Atmosphere.Humidity);
            // The file's visibility of 500 is expected back as 5.
            Assert.Equal(5, weather.Atmosphere.Visibility);
            Assert.Equal(1021, weather.Atmosphere.Pressure);
            Assert.Equal(Weather.BarometricPressure.Rising, weather.Atmosphere.Rising);
            // Sunrise and sunset times are expected on today's date, with 5:01 pm becoming 17:01.
            Assert.Equal(DateTime.Today.AddHours(8).AddMinutes(20), weather.Astronomy.Sunrise);
            Assert.Equal(DateTime.Today.AddHours(17).AddMinutes(1), weather.Astronomy.Sunset);
            Assert.Equal("Light Snow Showers", weather.Condition.Text);
            Assert.Equal(Weather.ConditionCodes.LightSnowShowers, weather.Condition.Code);
            Assert.Equal(-1, weather.Condition.Temperature);
            Assert.Equal(DateTime.Today, weather.Condition.Date.Date);
            Assert.EndsWith("/img/14.gif", weather.Condition.Image);
            Assert.Equal(2, weather.Forecast.Days.Count);
            // The server dates forecast days from the day of the request, so the second day is
            // tomorrow.
            Assert.Equal(DateTime.Today.AddDays(1), weather.Forecast.Days[1].Date);
            Assert.Equal(new[] { -4, 1 }, new[] { weather.Forecast.Days[1].Low, weather.Forecast.Days[1].High });
            Assert.Equal("Sunny", weather.Forecast.Days[1].Text);
            Assert.Equal(Weather.ConditionCodes.Sunny, weather.Forecast.Days[1].Code);
        }

        [Fact]
        public void AnUnknownPlaceFails()
        {
            // For an unknown place the server answers with an item that has no condition, and the
            // constructor is expected to throw.
            Assert.Throws<ArgumentException>(() => new Weather("Atlantis"));
        }

        [Fact]
        public async Task TheFirstStartFindsThePlaceFromThePublicAddress()
        {
            // Settings.Default is shared, so the saved place is restored in the finally block.
            string saved = Settings.Default.Location;
            try
            {
                string address = GetUserLocation.GetIpAddress();
                // The checkip page reports the client's address, here the loopback one that the
                // data maps to Lyon.
                Assert.Equal("127.0.0.1", address);

                // An empty place starts the lookup, and the city comes back and is saved in upper
                // case.
                Settings.Default.Location = "";
                // App asks for the place off the UI thread, as here.
                Assert.Equal("LYON", await Task.Run(() => GetUserLocation.GetLocation()));
                Assert.Equal("LYON", Settings.Default.Location);

                // A saved place is left alone.
                Settings.Default.Location = "Paris";
                await new ClsVisitorsGeographicalLocation().GetLocation(address);
                Assert.Equal("Paris", Settings.Default.Location);
            }
            finally
            {
                Settings.Default.Location = saved;
            }
        }
    }
}
