/*
 * Base for day or hour tiles, where subclasses supply the label text (ControlDay) and the grid to
 * colour. Setting Day or Hour writes a label and stores the date in one shared field, so either
 * getter returns whatever was set last. IsPostBack becomes true at the first Loaded event, and
 * nothing here resets it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace WeatherApp.Controls
{
    public abstract class SBaseControl:UserControl
    {
        protected SBaseControl()
        {
            this.Loaded += new RoutedEventHandler(SBaseControl_Loaded);
        }

        void SBaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadedOnce = true;
        }

        protected abstract string ControlDay { get; set; }
        protected abstract Grid MainGrid { get; }
        DateTime m_Day;

        bool LoadedOnce = false;

        public bool IsPostBack
        {
            get
            {
                return LoadedOnce;
            }
        }

        public System.Windows.Media.Brush GridColor
        {
            get
            {
                return MainGrid.Background;
            }

            set
            {
                MainGrid.Background = value;
            }
        }

        public DateTime Day
        {
            get
            {
                return m_Day;
            }
            set
            {
                // Compares the full date and time against midnight tomorrow, so tomorrow at 15:00
                // shows its weekday instead of "Tomorrow".
                if (value == DateTime.Today.AddDays(1))
                {
                    ControlDay = "Tomorrow";
                }
                else
                {
                    ControlDay = value.DayOfWeek.ToString();
                }
                m_Day = value;
            }
        }


        public DateTime Hour
        {
            get
            {
                return m_Day;
            }
            set
            {
                // Maps hours 0–23 to 1–12: 0 gives 12, 12 gives 12, and 13 gives (24 % 12) + 1 =
                // 1.
                int Hour = (value.Hour+11) % 12 + 1;
                string hourWithColIcon=Hour.ToString()+" :00";
                if (value.Hour < 12)
                {
                   hourWithColIcon += " am";
                }
                else
                {
                    hourWithColIcon += " pm";
                }
                // A Tuesday at 14:00 yields "Tuesday ,2 :00 pm".
                ControlDay = value.DayOfWeek.ToString()+" ,"+hourWithColIcon;
                m_Day = value;
            }
        }
    }
}
