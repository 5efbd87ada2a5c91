/*
 * Holds wind chill, direction and speed; the constructor takes integers and stores them as
 * doubles.
 */
using WeatherApp;
namespace WeatherApp.Yahoo
{
	public class Wind
	{
		public double Chill = -1;
		public double Direction = -1;
		public double Speed = -1;

		public Wind(int chill, int direction, int speed)
		{
			this.Chill = chill;
			this.Direction = direction;
			this.Speed = speed;
		}
	}
}
