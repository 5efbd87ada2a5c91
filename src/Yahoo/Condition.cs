/*
 * Records the current weather: description text, condition code, integer temperature and
 * observation date. Image is not set by the constructor, so it stays null until it is assigned.
 */
using WeatherApp;
using System;
namespace WeatherApp.Yahoo
{
	public class Condition
	{
		public string Text = "";
		public Weather.ConditionCodes Code = Weather.ConditionCodes.NotAvailable;
		public int Temperature = -1;
		public DateTime Date = new DateTime();
		private string strImage;
		public string Image
		{
			get
			{
				return this.strImage;
			}
			set
			{
				this.strImage = value;
			}
		}

		public Condition(string text, Weather.ConditionCodes code, int temperature, DateTime date)
		{
			this.Text = text;
			this.Code = code;
			this.Temperature = temperature;
			this.Date = date;
		}
	}
}
