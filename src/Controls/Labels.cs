/*
 * Gives the program's labels white text in a font packed with the application. Each subclass only
 * picks a size: 12 for the base label, and 10, 18, 22 or 40 for the others.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace WeatherApp.Controls
{
    /// <summary>
    /// The labels of the weather panels: white text in the program's font, a size for each use.
    /// </summary>
    public class MyLabel : Label
    {
        public MyLabel()
            : this(12)
        {
        }

        /// <summary>
        /// This constructor is protected, so only subclasses choose a size. The public
        /// parameterless constructor forwards 12 here.
        /// </summary>
        protected MyLabel(double p_FontSize)
            : base()
        {
            this.FontSize = p_FontSize;
            this.Foreground = System.Windows.Media.Brushes.White;

            // The pack URI resolves the font from the resources folder inside the application
            // package, so the font file must be built into that folder.
            FontFamily = new FontFamily(new Uri("pack://application:,,,/"), "./resources/#Franklin Gothic Book");
        }
    }

    public class WeatherLabel : MyLabel
    {
        public WeatherLabel()
            : base(18)
        {
        }
    }

    public class LocationLabel : MyLabel
    {
        public LocationLabel()
            : base(22)
        {
        }
    }

    public class TodayTemperatureLabel : MyLabel
    {
        public TodayTemperatureLabel()
            : base(40)
        {
        }
    }

    public class UpdateLabel : MyLabel
    {
        public UpdateLabel()
            : base(10)
        {
        }
    }
}
