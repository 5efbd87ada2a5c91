/*
 * Fills one forecast-day tile from a WeatherDay: the condition text, the uppercased weekday, a
 * low-to-high temperature range in the unit chosen in settings, and an icon. The day text stays
 * uppercase whether it is written through ControlDay or written straight to the label by SetData.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using WeatherApp.Controls;
using WeatherApp.Definitions;
using WeatherApp.Properties;
using WeatherApp.Utility;
using WeatherApp.WeatherCode;
using WeatherApp.WeatherCode.Classes;

namespace WeatherApp
{
    public partial class ucDayTemperature : SBaseControl
    {
        public ucDayTemperature()
        {
            InitializeComponent();
        }
          
        protected override string ControlDay
        {
            get
            {
                return lblDay.Content.ToString().ToUpper();
            }
            set
            {
                lblDay.Content = value.ToUpper();
            }
        }

        protected override Grid MainGrid
        {
            get { return mainGrid; }
        }


        internal void SetData(WeatherDay p_Today)
        {
            // A null day leaves every label and the icon as they were.
            if (p_Today == null)
                return;


            // Set Field
            lblCondition.Content = p_Today.WeatherType;
            lblDay.Content = p_Today.Date.DayOfWeek.ToString().ToUpper();
            // Only the exact setting "Fahrenheit" picks that unit, and any other value shows
            // Celsius; for example, a low of 12 and a high of 20 become "12°c  -  20°c".
            if (Settings.Default.TempType == "Fahrenheit")
            {
                lblTemperature.Content = p_Today.MinForenTemp.ToString() + "°f  -  " + p_Today.MaxForenTemp.ToString() + "°f";
            }
            else
            {
                lblTemperature.Content = p_Today.MinCentiTemperatue.ToString() + "°c  -  " + p_Today.MaxCentiTemperature.ToString() + "°c";
            }

            // Set Image
            string aImage = ImageConvertor.GetImage(p_Today.ConditionCode, ModuleTypes.Today);
            // The mapped icon wins and the feed's own image is only a fallback; if both are blank,
            // the previous icon stays.
            if (string.IsNullOrWhiteSpace(aImage))
            {
                aImage = p_Today.YahooImage;
            }

            if (!string.IsNullOrWhiteSpace(aImage))
            {
                var uriSource = new Uri(aImage, UriKind.RelativeOrAbsolute);
                ImageSource imageSource = new BitmapImage(uriSource);
                ImageSource.Source = imageSource;
            }
        }

    }
}
