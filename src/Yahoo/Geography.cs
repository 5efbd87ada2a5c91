/*
 * Holds a location's latitude and longitude as decimal values set at construction.
 */
using WeatherApp;
namespace WeatherApp.Yahoo
{
	public class Geography
	{
		public decimal Lattitude = -1;
		public decimal Longitude = -1;

		public Geography(decimal lattitude, decimal longitude)
		{
			this.Lattitude = lattitude;
			this.Longitude = longitude;
		}
	}
}
