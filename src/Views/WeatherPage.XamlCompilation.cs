using TimeZoneConverter.Localization;
using WeatherApp.ViewModels;
using WeatherCommon;
using Xamanimation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static WeatherApp.SettingsContainer;

namespace WeatherApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WeatherPage : ContentPage
    {

    }
}
