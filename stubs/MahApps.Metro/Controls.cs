// Stand-in for the MahApps.Metro library (not served by any registry here): only the members that
// the weather window uses, each on a plain WPF control, with none of the library's styling.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
        public bool ShowCloseButton { get; set; }
        public bool ShowMinButton { get; set; }
        public bool ShowIconOnTitleBar { get; set; }
    }

    /// <summary>
    /// A text box holding a number: Value is null while the text is not a number.
    /// </summary>
    public class NumericUpDown : TextBox
    {
        public double? Value
        {
            get
            {
                double value;
                return double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? value : (double?)null;
            }
            set { Text = value.HasValue ? value.Value.ToString(CultureInfo.CurrentCulture) : string.Empty; }
        }
    }

    /// <summary>
    /// An on/off switch; IsChecked comes from the check box.
    /// </summary>
    public class ToggleSwitch : CheckBox
    {
    }

    /// <summary>
    /// Shows its content as it is, without a transition.
    /// </summary>
    public class TransitioningContentControl : ContentControl
    {
    }
}
