using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Win32;
using WeatherApp.Controls;
using WeatherApp.Properties;
using WeatherApp.WeatherCode;
using WeatherApp.WeatherCode.Classes;
using WeatherApp.Yahoo;

namespace WeatherApp
{
    /// <summary>
    /// Shows winToday and the tray icon, and keeps the weather of the saved place.
    /// </summary>
    public partial class App : Application
    {
        winToday m_Window;
        System.Windows.Forms.NotifyIcon m_TrayIcon;
        DispatcherTimer m_UpdateTimer = new DispatcherTimer();

        public WeatherAppToday Today { get; set; }
        public List<WeatherDay> Days { get; set; }
        public DateTime AppStartLastUpdateDateTime { get; set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            AppStartLastUpdateDateTime = DateTime.Now;
            m_Window = new winToday();
            // The weather loads once winToday's own Loaded handler has put the Today panel in place.
            m_Window.Loaded += (sender, args) => ResetWeather();
            m_Window.Show();

            m_TrayIcon = new System.Windows.Forms.NotifyIcon();
            m_TrayIcon.Icon = System.Drawing.SystemIcons.Application;
            m_TrayIcon.Text = "Weather";
            m_TrayIcon.Visible = true;
            // A minimized winToday hides itself; maximizing shows it again.
            m_TrayIcon.DoubleClick += (sender, args) =>
            {
                m_Window.WindowState = WindowState.Maximized;
                m_Window.ShowToday();
            };

            m_UpdateTimer.Tick += (sender, args) => ResetWeather();
            // On a first start the place is found from the public address, and its weather loads
            // as soon as it is saved.
            if (string.IsNullOrWhiteSpace(Settings.Default.Location))
            {
                Settings.Default.PropertyChanged += Settings_PropertyChanged;
            }
        }

        void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Location" && !string.IsNullOrWhiteSpace(Settings.Default.Location))
            {
                Settings.Default.PropertyChanged -= Settings_PropertyChanged;
                Settings.Default.Save();
                Dispatcher.BeginInvoke(new Action(ResetWeather));
            }
        }

        /// <summary>
        /// Loads the weather of Settings.Location off the UI thread and shows it, then again every
        /// Settings.Frequency minutes (at least one).
        /// </summary>
        public void ResetWeather()
        {
            m_UpdateTimer.Stop();
            m_UpdateTimer.Interval = TimeSpan.FromMinutes(Math.Max(1, Settings.Default.Frequency));
            m_UpdateTimer.Start();
            Task.Run(() => LoadWeather());
        }

        void LoadWeather()
        {
            m_Window.MakeBusy();
            try
            {
                if (string.IsNullOrWhiteSpace(Settings.Default.Location))
                {
                    GetUserLocation.GetLocation();
                    return;
                }
                Weather weather = new Weather(Settings.Default.Location);
                Today = YahooWeatherController.GetToday(weather);
                Days = YahooWeatherController.GetDays(weather);
                AppStartLastUpdateDateTime = DateTime.Now;
            }
            catch (Exception)
            {
                // No weather came back: the Today panel shows its reset values.
                Today = null;
                Days = null;
            }
            finally
            {
                m_Window.MakeUnBusy();
            }
            m_Window.SetData(Today);
            m_Window.SetData(Days);
            m_Window.ResetTiming();
        }

        /// <summary>
        /// The current user's Windows Run key holds the program's path while Settings.RunAtStartup
        /// is set, and not otherwise.
        /// </summary>
        public void RunApplicationAtStarup()
        {
            using (RegistryKey runKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
            {
                if (Settings.Default.RunAtStartup)
                {
                    runKey.SetValue("WeatherApp", "\"" + Assembly.GetExecutingAssembly().Location + "\"");
                }
                else
                {
                    runKey.DeleteValue("WeatherApp", false);
                }
            }
        }
    }
}
