namespace WeatherApp;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Syncfusion.Licensing;
using WeatherApp.Services;

public partial class App : Application
{
    public App()
    {
        InitializeComponent();
        Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

        // 启动网络监控服务
        ServiceHelper.GetService<INetworkMonitorService>().StartMonitoring();

        // 追踪是否第一次启动应用
        VersionTracking.Track();

        if (VersionTracking.IsFirstLaunchEver)
        {
            MainPage = new NavigationPage(new WelcomePage());
        }
        else
        {
            MainPage = new NavigationPage(new LoadingPage());
        }
    }
}
