/*
 * Shows a row of day tiles named dayTomorrow0, dayTomorrow1 and so on. Once the control is loaded,
 * each tile that is found gets stamped with one of the dates after today. SetData later overwrites
 * those dates and fills each tile from one forecast day.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using WeatherApp.Controls;
using WeatherApp.WeatherCode.Classes;

namespace WeatherApp
{
    public partial class Detail : UserControl      
    {

        public Detail()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(Window_Loaded);

        }

        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetDates();
        }

        void SetDates()
        {
            // Indexes 0 to 8 get today plus 1 to 9 days, so dayTomorrow0 is tomorrow; an index
            // with no element, or an element that is not an SBaseControl, is skipped.
            for (int i = 0; i < 9; i++)
            {
                if (this.FindName("dayTomorrow" + i) != null)
                {
                    var aControl = this.FindName("dayTomorrow" + i) as SBaseControl;
                    if (aControl != null)
                    {
                        aControl.Day = DateTime.Today.AddDays(i+1);
                    }
                }
            }
        }
        
        internal void SetData(List<WeatherDay> Days)
        {
            // Days are matched to tiles by position, so the first item goes to dayTomorrow0. The
            // counter advances even when no tile has that name, so a gap leaves that day unshown
            // instead of shifting later days onto earlier tiles.
            var counter = 0;
            if (Days != null)
            {
                foreach (var item in Days)
                {
                    if (this.FindName("dayTomorrow" + counter) != null)
                    {
                        var aControl = this.FindName("dayTomorrow" + counter) as SBaseControl;
                        if (aControl != null)
                        {
                            aControl.Day = item.Date;
                            (aControl as ucDayTemperature).SetData(item);
                        }
                    }
                    counter++;
                }
            }
        }
    }
}
