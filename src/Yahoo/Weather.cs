/*
 * Loads the weather of one place over the network, in its constructor, and fills public fields
 * from the RSS channel and its item. Most values are read from elements in the yweather namespace.
 * Times and dates are parsed with fixed formats under the invariant culture. Forecast days are
 * appended in document order.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using WeatherApp.Properties;
namespace WeatherApp.Yahoo
{
	/// <summary>
	/// The weather of one place, read from the weather service's RSS 2.0 channel in Celsius units.
	/// </summary>
	public class Weather
	{
		/// <summary>
		/// Yahoo's weather condition numbers.
		/// </summary>
		public enum ConditionCodes
		{
			Tornado = 0,
			TropicalStorm = 1,
			Hurricane = 2,
			SeverThunderstorms = 3,
			Thunderstorms = 4,
			MixedRainAndSnow = 5,
			MixedRainAndSleet = 6,
			MixedSnowAndSleet = 7,
			FreezingDrizzle = 8,
			Drizzle = 9,
			FreezingRain = 10,
			Showers1 = 11,
			Showers2 = 12,
			SnowFlurries = 13,
			LightSnowShowers = 14,
			BlowingSnow = 15,
			Snow = 16,
			Hail = 17,
			Sleet = 18,
			Dust = 19,
			Foggy = 20,
			Haze = 21,
			Smoky = 22,
			Blustery = 23,
			Windy = 24,
			Cold = 25,
			Cloudy = 26,
			MostlyCloudyNight = 27,
			MostlyCloudyDay = 28,
			PartlyCloudyNight = 29,
			PartlyCloudyDay = 30,
			ClearNight = 31,
			Sunny = 32,
			FairNight = 33,
			FairDay = 34,
			MixedRainAndHail = 35,
			Hot = 36,
			IsolatedThunderstorms = 37,
			ScatteredThunderstorms1 = 38,
			ScatteredThunderstorms2 = 39,
			ScatteredShowers = 40,
			HeavySnow1 = 41,
			ScatteredSnowShowers = 42,
			HeavySnow2 = 43,
			PartlyCloudy = 44,
			Thundershowers = 45,
			SnowShowers = 46,
			IsolatedThundershowers = 47,
			/// <summary>
			/// Casting the feed's number to this enum doesn't check it, so a code outside these
			/// names still becomes a ConditionCodes value.
			/// </summary>
			NotAvailable = 3200
		}

		/// <summary>
		/// The values match the integer in the atmosphere's "rising" attribute, which is cast
		/// straight to this enum.
		/// </summary>
		public enum BarometricPressure
		{
			Steady = 0,
			Rising = 1,
			Falling = 2
		}

		/// <summary>
		/// These URIs must match the feed exactly; otherwise Element returns null and the reads
		/// below throw NullReferenceException.
		/// </summary>
		static readonly XNamespace yweather = "http://xml.weather.yahoo.com/ns/rss/1.0";
		static readonly XNamespace geo = "http://www.w3.org/2003/01/geo/wgs84_pos#";
		const string DateTimeFormat = "ddd, d MMM yyyy h:mm tt";

		public Location Location;
		public Geography Geography;
		public Wind Wind;
		public Atmosphere Atmosphere;
		public Astronomy Astronomy;
		public Condition Condition;
		public Forecast Forecast = new Forecast();
		public DateTime LastBuildDate;

		/// <summary>
		/// Loads the weather of the place. No answer throws from DownloadString, and a place that
		/// the service doesn't know, whose channel has no condition, throws ArgumentException.
		/// </summary>
		public Weather(string place)
		{
			// "u=c" asks for Celsius. The download is synchronous, so the calling thread blocks
			// until the service answers or fails.
			string rss = new WebClient().DownloadString(Settings.Default.WeatherUrl + "?u=c&p=" + Uri.EscapeDataString(place));
			XElement channel = XDocument.Parse(rss).Root.Element("channel");
			XElement item = channel.Element("item");
			// Both the item and its condition are checked, so an unknown place gives
			// ArgumentException and not NullReferenceException.
			XElement condition = item == null ? null : item.Element(yweather + "condition");
			if (condition == null)
			{
				throw new ArgumentException("The weather service doesn't know the place " + place + ".", "place");
			}

			// Unlike the condition, the location, wind, atmosphere and astronomy elements aren't
			// checked. A missing one throws NullReferenceException, and a missing attribute cast
			// to int or double throws.
			XElement location = channel.Element(yweather + "location");
			this.Location = new Location((string)location.Attribute("city"), (string)location.Attribute("region"), (string)location.Attribute("country"));
			this.Geography = new Geography((decimal)item.Element(geo + "lat"), (decimal)item.Element(geo + "long"));
			XElement wind = channel.Element(yweather + "wind");
			this.Wind = new Wind((int)wind.Attribute("chill"), (int)wind.Attribute("direction"), (int)wind.Attribute("speed"));
			XElement atmosphere = channel.Element(yweather + "atmosphere");
			this.Atmosphere = new Atmosphere((int)atmosphere.Attribute("humidity"), (double)atmosphere.Attribute("visibility"),
				(double)atmosphere.Attribute("pressure"), (BarometricPressure)(int)atmosphere.Attribute("rising"));
			XElement astronomy = channel.Element(yweather + "astronomy");
			// The format has no date part, so ParseExact gives the time on the current date.
			this.Astronomy = new Astronomy(ParseDate((string)astronomy.Attribute("sunrise"), "h:mm tt"), ParseDate((string)astronomy.Attribute("sunset"), "h:mm tt"));
			this.LastBuildDate = ParseDate((string)channel.Element("lastBuildDate"), DateTimeFormat);
			this.Condition = new Condition((string)condition.Attribute("text"), (ConditionCodes)(int)condition.Attribute("code"),
				(int)condition.Attribute("temp"), ParseDate((string)condition.Attribute("date"), DateTimeFormat));
			// The picture is the first image of the item's description.
			Match image = Regex.Match((string)item.Element("description") ?? "", "<img src=\"([^\"]+)\"");
			// With no img tag in the description, Condition.Image keeps whatever the Condition
			// constructor left. For example, <img src="a.gif"/> gives "a.gif".
			if (image.Success)
			{
				this.Condition.Image = image.Groups[1].Value;
			}
			foreach (XElement day in item.Elements(yweather + "forecast"))
			{
				// "d MMM yyyy" yields midnight of that day, which is what lets
				// YahooWeatherController compare day.Date with DateTime.Today.
				this.Forecast.Days.Add(new ForecastDay(ParseDate((string)day.Attribute("date"), "d MMM yyyy"), (int)day.Attribute("low"),
					(int)day.Attribute("high"), (string)day.Attribute("text"), (ConditionCodes)(int)day.Attribute("code")));
			}
		}

		static DateTime ParseDate(string p_Text, string p_Format)
		{
			// Text that doesn't match the format throws FormatException, and null text from a
			// missing attribute throws ArgumentNullException.
			return DateTime.ParseExact(p_Text, p_Format, CultureInfo.InvariantCulture);
		}
	}
}
