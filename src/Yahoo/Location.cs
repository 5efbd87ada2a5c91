/*
 * Names a place by city, region and country, all set at construction.
 */
namespace WeatherApp.Yahoo
{
	public class Location
	{
		public string City = "";
		public string Region = "";
		public string Country = "";

		public Location(string city, string region, string country)
		{
			City = city;
			Region = region;
			Country = country;
		}
	}
}
