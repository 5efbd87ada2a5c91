/*
 * Hourly tile that gives SBaseControl its day label and main grid, passing the day text through
 * unchanged instead of uppercasing it as the forecast-day tile does.
 */
using System.Windows;
using System.Windows.Controls;
using WeatherApp.Controls;
using WeatherApp.Properties;
using WeatherApp.WeatherCode;
using WeatherApp.WeatherCode.Classes;
namespace WeatherApp
{
    public partial class ucHourly : SBaseControl
    {
        public ucHourly()
        {
            InitializeComponent();
        }

        protected override string ControlDay
        {
            get
            {
                return lblDay.Content.ToString();
            }
            set
            {
                lblDay.Content = value;
            }
        }

        protected override Grid MainGrid
        {
            get { return mainGrid; }
        }

    }
}
