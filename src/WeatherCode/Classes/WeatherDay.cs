using WeatherApp.Yahoo;

namespace WeatherApp.WeatherCode.Classes
{
    /// <summary>
    /// This class represents a single day of Weather.
    /// </summary>
    public class WeatherDay
    {
        #region Fields

        /// <summary>
        /// The weather type - thunderstorm, cloudy, etc. as a string, examples from Met Office; 'Tornado','Tropical Storm','Hurricane','Thunderstorms','Snow Storm','Heavy Rain','Rain','Light Cloud and Shower','Light Cloud','Sun and Cloud'.
        /// </summary>
        string w_WeatherType; // Type of Weather: Thunderstorm, cloudy etc.

        /// <summary>
        /// Maximum predicted temperature of the day, in Centigrade.
        /// </summary>
        double w_MaxCentiTemperature;

        /// <summary>
        /// Minimum predicted temperature of the day, in Centigrade.
        /// </summary>
        double w_MinCentiTemperatue;

        /// <summary>
        /// The Yahoo Condition code for the day, see ((Weather.ConditionCodes)) for details.
        /// </summary>
        Weather.ConditionCodes w_ConditionCode;

        /// <summary>
        /// The source URL for an image from Yahoo for the day.
        /// </summary>
        string w_yahooImage;

        /// <summary>
        /// The filename and extension of an image stored locally, from the Image folder in the main application folder.
        /// </summary>
        string w_localimage;

        /// <summary>
        /// The date the weather is predicted for.
        /// </summary>
        System.DateTime w_Date;

        #endregion

        #region Properties

        /// <summary>
        /// The weather type - thunderstorm, cloudy, etc. as a string, examples from Met Office; 'Tornado','Tropical Storm','Hurricane','Thunderstorms','Snow Storm','Heavy Rain','Rain','Light Cloud and Shower','Light Cloud','Sun and Cloud'.
        /// </summary>
        public string WeatherType
        {
            // This text is set independently of ConditionCode, and the two are never checked
            // against each other here.
            get { return w_WeatherType; }
            set { w_WeatherType = value; }
        }

        /// <summary>
        /// The maximum predicted Centigrade temperature for the day.
        /// </summary>
        public double MaxCentiTemperature
        {
            get { return w_MaxCentiTemperature; }
            set { w_MaxCentiTemperature = value; }
        }

        /// <summary>
        /// Minimum predicted temperature of the day, in Centigrade.
        /// </summary>
        public double MinCentiTemperatue
        {
            get { return w_MinCentiTemperatue; }
            set { w_MinCentiTemperatue = value; }
        }

        /// <summary>
        /// Temperature of the day, in Centigrade.
        /// </summary>
        public double CentiTemperature
        {
            // This is the midpoint of max and min, recomputed on every read; max 20 and min 10
            // give 15. Nothing checks that max is not below min.
            get { return (w_MaxCentiTemperature + w_MinCentiTemperatue) / 2; }
        }

        /// <summary>
        /// Minimum predicted Fahrenheit temperature of the day.
        /// </summary>
        public double MinForenTemp
        {
            // The double is multiplied by 9 before dividing by 5, so no integer division occurs;
            // writing 9 / 5 first would yield 1. For example, 10 gives 50.
            get { return (w_MinCentiTemperatue * 9 / 5) + 32; }
        }

        /// <summary>
        /// Maximum predicted Fahrenheit temperature of the day.
        /// </summary>
        public double MaxForenTemp
        {
            // Same conversion as the minimum, so 20 gives 68. Both read 32 until the Celsius
            // values are set, because the fields default to 0.
            get { return (w_MaxCentiTemperature * 9 / 5) + 32; }
        }

        /// <summary>
        /// Temperature of the day, in Fahrenheit.
        /// </summary>
        public double ForenTemp
        {
            // Because the conversion is linear, this equals converting CentiTemperature: (50 + 68)
            // / 2 = 59, the same as 15 converted.
            get { return (MinForenTemp + MaxForenTemp) / 2; }
        }

        /// <summary>
        /// The Yahoo Condition code for the day, see ((Weather.ConditionCodes)) for details.
        /// </summary>
        public Weather.ConditionCodes ConditionCode
        {
            get { return w_ConditionCode; }
            set { w_ConditionCode = value; }
        }

        /// <summary>
        /// The source URL for an image from Yahoo for the day.
        /// </summary>
        public string YahooImage
        {
            get { return w_yahooImage; }
            set { w_yahooImage = value; }
        }

        /// <summary>
        /// The filename and extension of an image stored locally, from the Image folder in the main application folder.
        /// </summary>
        public string LocalImage
        {
            get { return w_localimage; }
            set { w_localimage = value; }
        }

        /// <summary>
        /// The date the weather is predicted for.
        /// </summary>
        public System.DateTime Date
        {
            // Returns DateTime.MinValue until a date is assigned.
            get { return w_Date; }
            set { w_Date = value; }
        }

        #endregion

    }
}
