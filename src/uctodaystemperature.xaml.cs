/*
 * Shows current conditions for the configured location and keeps an "Updated N mins ago" label
 * ticking. A BackgroundWorker tied to Loaded and Unloaded wakes once a minute and reports
 * progress, and the progress handler recomputes the minutes since the app's last update time;
 * ResetTime runs that handler at once. SetData fills temperature, humidity, chill, wind,
 * condition, sun times, icon and build date, choosing units from settings. Reset puts the main
 * readings back to zero when there is no data.
 */
using System;
using System.ComponentModel;
using System.Threading;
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
    public partial class ucTodaysTemperature : SBaseControl
    {
        /// <summary>
        /// Backing store for ControlDay; this control has no day label, so the value is only kept
        /// here.
        /// </summary>
        String m_ControlDay;


        /// <summary>
        /// The worker runs while the control is loaded: unloading cancels it, and loading the
        /// control again starts it again.
        /// </summary>
        BackgroundWorker lastUpdate = null;

        public ucTodaysTemperature()
        {
            InitializeComponent();
            lastUpdate = new BackgroundWorker();
            this.Loaded += new RoutedEventHandler(ucTodaysTemperature_Loaded);
            // Cancelling only sets a flag that DoWork checks after its current sleep, so the
            // worker can stay busy for up to a minute after the control unloads.
            this.Unloaded += (sender, e) => lastUpdate.CancelAsync();
            lastUpdate.DoWork += new DoWorkEventHandler(lastUpdate_DoWork);
            lastUpdate.ProgressChanged += new ProgressChangedEventHandler(lastUpdate_ProgressChanged);
            // A run cancelled just before the control came back starts again as it ends.
            lastUpdate.RunWorkerCompleted += (sender, e) => { if (IsLoaded) lastUpdate.RunWorkerAsync(); };
            lastUpdate.WorkerReportsProgress = true;
            lastUpdate.WorkerSupportsCancellation = true;
        }



        void lastUpdate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            // Routes the label update through the dispatcher so the label is touched on the UI
            // thread.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                    delegate()
                    {
                        var aTimeSpan = DateTime.Now - ((App)Application.Current).AppStartLastUpdateDateTime;
                        // Minutes are truncated, not rounded: 7 minutes 50 seconds since the last
                        // update shows "Updated 7 mins ago  ".
                        lblLastUpdate.Content = "Updated " + (int)aTimeSpan.TotalMinutes + " mins ago  ";
                    }));
        }

        /// <summary>
        /// Reports once immediately, then every 60 000 ms until the worker is cancelled.
        /// </summary>
        void lastUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            lastUpdate.ReportProgress(0);
            while (!lastUpdate.CancellationPending)
            {
                Thread.Sleep(1000 * 60);
                lastUpdate.ReportProgress(0);
            
            }
        }

        void ucTodaysTemperature_Loaded(object sender, RoutedEventArgs e)
        {
            SetLocationName();
            // RunWorkerAsync throws if the worker is still running, so after a quick reload the
            // restart of a cancelled run that is still sleeping is left to the completion handler.
            if (!lastUpdate.IsBusy)
                lastUpdate.RunWorkerAsync();
        }

        public void SetLocationName()
        {
            this.lblLocation.Content = Settings.Default.Location;
            // Names longer than 24 characters drop to font size 18 to fit the label.
            if (Settings.Default.Location.Length > 24)
            {
                this.lblLocation.FontSize = 18;
            }
        }

        public void ResetTime()
        {
            // Calls the progress handler directly so the elapsed-minutes label refreshes now
            // instead of at the next one-minute tick.
            lastUpdate_ProgressChanged(lastUpdate, new ProgressChangedEventArgs(0, null));
        }
        protected override string ControlDay
        {
            get
            {
                return m_ControlDay;
            }
            set
            {
                m_ControlDay = value;
            }
        }

        protected override Grid MainGrid
        {
            get { return mainGrid; }
        }


        internal void SetData(WeatherAppToday p_Today)
        {
            if (p_Today == null)
            {
                // Null data zeroes temperature, humidity and wind speed and leaves the other
                // labels as they were.
                Reset();
                return;
            }


            // Set Field
            if (Settings.Default.TempType == "Fahrenheit")
            {
                TempToday.Content = p_Today.CurrentForen.ToString() + "°f";
                Humidity.Content = p_Today.MinForenHumadity.ToString() + " %";
                Chill.Content = p_Today.ChillinForen.ToString() + "°f";
            }
            else
            {
                TempToday.Content = p_Today.CurrentCenti.ToString() + "°c";
                Humidity.Content = p_Today.MinCentiHumadity.ToString() + " %";
                Chill.Content = p_Today.Chill.ToString() + "°c";
            }


            // Only the exact value "KM" gives km/h; any other value shows the miles figure.
            if (Settings.Default.SpeedUnits == "KM")
            {
                Speed.Content = p_Today.WindSpeed.ToString() + " km/h";
            }
            else
            {
                Speed.Content = p_Today.WindSpeedMiles.ToString() + " m/h";
            }
            
            lblConditionText.Content = p_Today.TypeOfDay;
            // Condition text longer than 24 characters drops to font size 16.
            if (p_Today.TypeOfDay.Length > 24)
            {
                this.lblConditionText.FontSize = 16;
            }
            LblSunRise.Content = Utilities.ConvertTO12(p_Today.SunRise);
            LblSunSet.Content = Utilities.ConvertTO12(p_Today.SunSet);

            // Set Image
            string aImage = ImageConvertor.GetImage(p_Today.ConditionCode, ModuleTypes.Today);
            // Same icon choice as the forecast tiles: the mapped icon first, the feed image as a
            // fallback, and the old icon kept if both are blank.
            if (string.IsNullOrWhiteSpace(aImage))
            {
                aImage = p_Today.YahooImage;
            }

            if (!string.IsNullOrWhiteSpace(aImage))
            {
                var uriSource = new Uri(aImage, UriKind.RelativeOrAbsolute);
                ImageSource imageSource = new BitmapImage(uriSource);
                ImagePath.Source = imageSource;
            }
            // Shows the build date as full weekday, full month name, day and four-digit year in
            // the current culture, uppercased.
            this.LastBuildDate.Content = string.Format("{0:dddd, MMMM d, yyyy}", p_Today.LastBuilDate.Date).ToUpper();
        }

        internal void Reset()
        {
            TempToday.Content = "0°";
            Humidity.Content = "0 %";
            Speed.Content = "0 km/h";
        }
    }
}
