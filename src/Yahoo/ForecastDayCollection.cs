namespace WeatherApp.Yahoo
{
	/// <summary>
	/// A collection of ForecastDay objects.
	/// </summary>
	public class ForecastDayCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Gets the specified ForecastDay object by its index
		/// </summary>
		public virtual ForecastDay this[int Index]
		{
			get
			{
				// Out-of-range indexes throw, and an item that is not a ForecastDay, added through
				// the IList interface, fails this cast.
				return (ForecastDay)List[Index];
			}
		}			

		/// <summary>
		/// Adds a ForecastDay to the collection
		/// </summary>
		public virtual void Add(ForecastDay newForecastDay)
		{
			// Add the entry
			List.Add(newForecastDay);
		}
	}
}
