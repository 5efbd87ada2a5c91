/*
 * Text block that defaults to size-12 white text in the Franklin Gothic Book face bundled with the
 * application.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WeatherApp.Controls
{
    public class STextBlock : TextBlock
    {
        public STextBlock()
            : base()
        {
            this.FontSize = 12;
            this.Foreground = System.Windows.Media.Brushes.White;

            // The pack URI base, together with the "./resources/#" path, picks the named family
            // from font files inside the application.
            FontFamily = new FontFamily(new Uri("pack://application:,,,/"), "./resources/#Franklin Gothic Book");
            
        }
    }
}
