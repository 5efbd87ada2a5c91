/*
 * Pairs a location's sunrise and sunset times, and the constructor overwrites both defaults.
 */
using WeatherApp;
using System;
namespace WeatherApp.Yahoo
{
	public class Astronomy
	{
		public DateTime Sunrise = new DateTime();
		public DateTime Sunset = new DateTime();

		public Astronomy(DateTime sunrise, DateTime sunset)
		{
			this.Sunrise = sunrise;
			this.Sunset = sunset;
		}
	}
}
