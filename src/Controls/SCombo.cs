/*
 * Combo box that takes its Franklin Gothic Book font from the application's bundled resources
 * folder.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace WeatherApp.Controls
{
    public class SCombo : ComboBox
    {
        public SCombo()
            : base()
        {
            FontFamily = new FontFamily(new Uri("pack://application:,,,/"), "./resources/#Franklin Gothic Book");
        }
    }
}
