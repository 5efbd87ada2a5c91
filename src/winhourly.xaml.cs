/*
 * Hour-by-hour strip that, once loaded, hands up to 24 named child controls consecutive future
 * hours, each one hour later than the control before it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WeatherApp
{
    /// <summary>
    /// Interaction logic for WinHourly.xaml
    /// </summary>
    public partial class WinHourly : UserControl
    {
        public WinHourly()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(WinHourly_Loaded);
        }

        void WinHourly_Loaded(object sender, RoutedEventArgs e)
        {
            this.SetTime();
        }

        private void SetTime()
        {
            var hour = DateTime.Now;
            for (int i = 0; i < 24; i++)
            {
                if (this.FindName("hourly" + i.ToString()) != null)
                {
                    // The hour advances only when a named control exists, so missing names leave
                    // no gaps in the times, and the first control found shows now plus one hour.
                    hour = hour.AddHours(1);
                    var control = this.FindName("hourly" + i.ToString()) as Controls.SBaseControl;
                    control.Hour = hour;
                }
            }
        }
    }
}
