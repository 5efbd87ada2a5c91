/*
 * Groups humidity, visibility, pressure and pressure trend, using -1 as the default for unset
 * numbers.
 */
using WeatherApp;
namespace WeatherApp.Yahoo
{
	public class Atmosphere
	{
		public int Humidity = -1;
		private double dVisibility = -1;
		public double Visibility
		{
			set
			{
				// Stores a hundredth of the assigned value, so setting 1000 reads back 10; the
				// constructor also goes through this setter.
				this.dVisibility = value / 100;
			}
			get
			{
				return this.dVisibility;
			}
		}

		public double Pressure = -1;
		public Weather.BarometricPressure Rising = Weather.BarometricPressure.Steady;

		public Atmosphere(int humidity, double visibility, double pressure, Weather.BarometricPressure rising)
		{
			this.Humidity = humidity;
			this.Visibility = visibility;
			this.Pressure = pressure;
			this.Rising = rising;
		}
	}
}
