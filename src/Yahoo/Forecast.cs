/*
 * Holds a forecast's days in a collection created with each instance.
 */
namespace WeatherApp.Yahoo
{
	public class Forecast
	{
		public ForecastDayCollection Days = new ForecastDayCollection();
	}
}
