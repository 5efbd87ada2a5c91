/*
 * Describes one forecast day: its date, low and high temperatures, text and condition code. The
 * constructor always replaces the field defaults such as -1 and NotAvailable.
 */
using WeatherApp;
using System;
namespace WeatherApp.Yahoo
{
	public class ForecastDay
	{
		public DateTime Date = new DateTime();
		public int Low = -1;
		public int High = -1;
		public string Text = "";
		public Weather.ConditionCodes Code = Weather.ConditionCodes.NotAvailable;

		public ForecastDay(DateTime date, int low, int high, string text, Weather.ConditionCodes code)
		{
			this.Date = date;
			this.Low = low;
			this.High = high;
			this.Text = text;
			this.Code = code;
		}
	}
}
