using System.Text.Json;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.ApplicationModel;
using Syncfusion.Maui.ProgressBar;
using Microsoft.Maui.Graphics;
using Syncfusion.Licensing;
using UtcTimeLibrary;
using Syncfusion.Maui.Maps;
using Syncfusion.Maui.Charts;

namespace WeatherApp
{
    public partial class FloodForecast : ContentPage
    {
        private sealed partial class ForecastState
        {
        }
    }
}
