namespace WeatherApp.Properties
{
    /// <summary>
    /// The program's settings: the user's choices, saved per user, and the addresses of the
    /// services it calls, read from WeatherApp.exe.config.
    /// </summary>
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The place whose weather is shown; blank until the first start finds it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Location
        {
            get { return ((string)(this["Location"])); }
            set { this["Location"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Celsius")]
        public string TempType
        {
            get { return ((string)(this["TempType"])); }
            set { this["TempType"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("KM")]
        public string SpeedUnits
        {
            get { return ((string)(this["SpeedUnits"])); }
            set { this["SpeedUnits"] = value; }
        }

        /// <summary>
        /// The minutes between two weather updates.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int Frequency
        {
            get { return ((int)(this["Frequency"])); }
            set { this["Frequency"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RunAtStartup
        {
            get { return ((bool)(this["RunAtStartup"])); }
            set { this["RunAtStartup"] = value; }
        }

        /// <summary>
        /// The weather RSS; the place and the units are added as its query.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/forecastrss")]
        public string WeatherUrl
        {
            get { return ((string)(this["WeatherUrl"])); }
        }

        /// <summary>
        /// The place search; the start of the name is added as its query.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/places")]
        public string PlacesUrl
        {
            get { return ((string)(this["PlacesUrl"])); }
        }

        /// <summary>
        /// The page that shows the caller's public address.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://checkip.dyndns.org/")]
        public string CheckIpUrl
        {
            get { return ((string)(this["CheckIpUrl"])); }
        }

        /// <summary>
        /// The geo-IP lookup; the address is added to its path.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://freegeoip.net/xml/")]
        public string GeoIpUrl
        {
            get { return ((string)(this["GeoIpUrl"])); }
        }
    }
}
