namespace WeatherApp.Definitions
{
    /// <summary>
    /// The panels that winToday shows in its tabs.
    /// </summary>
    public enum ModuleTypes
    {
        Today,
        Detail,
        Hourly,
        Configuration
    }
}
