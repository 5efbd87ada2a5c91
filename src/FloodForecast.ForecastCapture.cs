/*
 * Declares a private sealed nested class inside the FloodForecast page; its only member here is an
 * empty parameterless constructor.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Converters;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Maps;

namespace WeatherApp
{
    [XamlFilePathAttribute("FloodForecast.xaml")]
    public partial class FloodForecast : ContentPage
    {
        private sealed partial class ForecastCapture
        {
            /// <summary>
            /// Takes no arguments and runs no setup of its own.
            /// </summary>
            public ForecastCapture() { }
        }
    }
}
