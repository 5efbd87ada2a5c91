/*
 * Gives windows a shared black, blue-text look with a fixed spot near the primary screen's
 * bottom-right corner. Clicking close minimises the window instead of closing it.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace WeatherApp.Controls
{
    public abstract class SBaseWindow : MetroWindow
    {
        public SBaseWindow():base()
        {
            ResizeMode = System.Windows.ResizeMode.CanMinimize;
            ShowCloseButton = true;
            ShowMinButton = false;
            WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;
            WindowStartupLocation = WindowStartupLocation.Manual;
            // SystemParameters sizes are in device-independent units, so the offsets keep the
            // window 460 up and 250 in from the corner at any DPI.
            Top = SystemParameters.PrimaryScreenHeight - 460;
            Left = SystemParameters.PrimaryScreenWidth - 250;
            Closing += new System.ComponentModel.CancelEventHandler(SBaseWindow_Closing);
            System.Windows.Media.Color foregroundColor = (System.Windows.Media.Color)ColorConverter.ConvertFromString("#41B1E1");
            Foreground = new SolidColorBrush(foregroundColor);
            ShowIconOnTitleBar = true;
            Background = Brushes.Black;
        }

        void SBaseWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops every close request raised through Closing, so the window is only
            // ever minimised.
            e.Cancel = true;
            this.WindowState = WindowState.Minimized;
        }
    }
}
