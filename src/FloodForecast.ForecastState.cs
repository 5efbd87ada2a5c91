using Microsoft.Maui.Controls;            // For ContentPage, BindableProperty, Command
using Newtonsoft.Json.Linq;              // For parsing JSON
using System.Collections.Generic;        // For Dictionary
using System.ComponentModel;             // For INotifyPropertyChanged
using System.Globalization;              // For number formats
using System.Net.Http;                   // For HttpClient
using System.Runtime.CompilerServices;   // For [CallerMemberName]
using System.Text.Json;
using System.Text.Json.Serialization;

using Syncfusion.Maui.Charts;             // For Syncfusion charts and data points
using UtcTimeLibrary;
using Syncfusion.Maui.ProgressBar;
using SolidColorBrush = Microsoft.Maui.Controls.SolidColorBrush;
namespace WeatherApp;

public partial class FloodForecast : ContentPage
{
    private sealed partial class ForecastState
    {
        public ForecastState()
        {
        }
    }
}
