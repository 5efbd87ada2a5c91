/*
 * Maps a weather condition code and a module type to the path string of an icon image under
 * /Images. A single chain of comparisons sets the path, and the path starts as a default. Only the
 * Today module type is checked against condition codes, so any other module type returns the
 * default path unchanged. Several codes share one image, and NotAvailable gives an empty string
 * instead of a path.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using WeatherApp.Definitions;
using WeatherApp.Yahoo;

namespace WeatherApp.WeatherCode.Classes
{
    /// <summary>
    /// Holds no state and has one static method, so callers use it without creating an instance.
    /// </summary>
    public class ImageConvertor
    {
        /// <summary>
        /// The result is the default path unless p_ModuleType is Today and p_ConditionCode matches
        /// one of the branches below. A code with no branch also keeps the default, so a new
        /// condition code needs its own branch to get a different image.
        /// </summary>
        public static string GetImage(Weather.ConditionCodes p_ConditionCode, ModuleTypes p_ModuleType)
        {
            // This default is returned for every module type other than Today and for every code
            // that no branch matches.
            string strImage = "/Images/rainy1.png";
            // Every condition-specific mapping sits inside this check; other module types skip all
            // of it.
            if (p_ModuleType == ModuleTypes.Today)
            {
                if (p_ConditionCode == Weather.ConditionCodes.BlowingSnow)
                {
                    strImage = "/Images/CloudySnow.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Blustery)
                {
                    strImage = "/Images/SharpAndRain2.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.ClearNight)
                {
                    // ClearNight and FairNight both map to SimpleNight.png.
                    strImage = "/Images/SimpleNight.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Cloudy)
                {
                    strImage = "/Images/Cloudy1.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Cold)
                {
                    strImage = "/Images/Cold.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Drizzle)
                {
                    strImage = "/Images/rainy2.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Dust)
                {
                    // Dust, Cold, Foggy and Smoky all share Cold.png.
                    strImage = "/Images/Cold.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.FairDay)
                {
                    // FairDay, Hot and Sunny all map to SimpleDay.png.
                    strImage = "/Images/SimpleDay.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.FairNight)
                {
                    strImage = "/Images/SimpleNight.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Foggy)
                {
                    strImage = "/Images/Cold.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.FreezingDrizzle)
                {
                    strImage = "/Images/RainySnow.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.FreezingRain)
                {
                    strImage = "/Images/FreezingRain.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Hail)
                {
                    strImage = "/Images/CloudySnow2.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Haze)
                {
                    // Haze shares CloudySnow.png with BlowingSnow, HeavySnow1, Snow and
                    // SnowFlurries.
                    strImage = "/Images/CloudySnow.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.HeavySnow1)
                {
                    strImage = "/Images/CloudySnow.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.HeavySnow2)
                {
                    strImage = "/Images/CloudySnow2.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Hot)
                {
                    strImage = "/Images/SimpleDay.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Hurricane)
                {
                    // Hurricane, Tornado, TropicalStorm and Windy all map to Tornado.png.
                    strImage = "/Images/Tornado.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.IsolatedThundershowers)
                {
                    strImage = "/Images/SharpAndRain.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.LightSnowShowers)
                {
                    strImage = "/Images/RainySnow.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.MixedRainAndHail)
                {
                    // MixedRainAndHail and MixedRainAndSleet share RainySnow2.png.
                    strImage = "/Images/RainySnow2.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.MixedRainAndSleet)
                {
                    strImage = "/Images/RainySnow2.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.MostlyCloudyDay)
                {
                    strImage = "/Images/SunnyCloudy2.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.MostlyCloudyNight)
                {
                    strImage = "/Images/NightCloud2.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.NotAvailable)
                {
                    // NotAvailable returns an empty string rather than the default path, so a
                    // caller gets no image path for this code, unlike a code that matches no
                    // branch.
                    strImage = string.Empty;
                }
                else if (p_ConditionCode == Weather.ConditionCodes.PartlyCloudy)
                {
                    strImage = "/Images/Cloudy1.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.PartlyCloudyDay)
                {
                    // The day and night variants of partly cloudy get separate images, while plain
                    // PartlyCloudy shares Cloudy1.png with Cloudy.
                    strImage = "/Images/SunnyCloudy.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.PartlyCloudyNight)
                {
                    strImage = "/Images/NightCloud.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.ScatteredShowers)
                {
                    strImage = "/Images/Rainy1.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.ScatteredSnowShowers)
                {
                    // ScatteredSnowShowers, SnowShowers and FreezingRain all map to
                    // FreezingRain.png.
                    strImage = "/Images/FreezingRain.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.ScatteredThunderstorms1)
                {
                    // Both ScatteredThunderstorms codes set the same string as the default path.
                    strImage = "/Images/rainy1.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.ScatteredThunderstorms2)
                {
                    strImage = "/Images/rainy1.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.SeverThunderstorms)
                {
                    strImage = "/Images/SharpRain2.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Showers1)
                {
                    // Showers1 and Showers2 get different images, and Showers2 shares
                    // SharpRain2.png with SeverThunderstorms.
                    strImage = "/Images/SharpRain.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Showers2)
                {
                    strImage = "/Images/SharpRain2.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Sleet)
                {
                    strImage = "/Images/RainySnow.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Smoky)
                {
                    strImage = "/Images/Cold.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Snow)
                {
                    strImage = "/Images/CloudySnow.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.SnowFlurries)
                {
                    strImage = "/Images/CloudySnow.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.SnowShowers)
                {
                    strImage = "/Images/FreezingRain.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Sunny)
                {
                    strImage = "/Images/SimpleDay.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Thundershowers)
                {
                    strImage = "/Images/SharpAndRain.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Thunderstorms)
                {
                    strImage = "/Images/SharpAndRain2.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Tornado)
                {
                    strImage = "/Images/Tornado.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.TropicalStorm)
                {
                    strImage = "/Images/Tornado.png";
                }
                else if (p_ConditionCode == Weather.ConditionCodes.Windy)
                {
                    strImage = "/Images/Tornado.png";
                }
            }
            // Each code value appears in at most one branch, so the order of the branches does not
            // change the result.
            return strImage;
        }
    }
}
