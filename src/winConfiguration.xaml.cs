/*
 * Backs a settings window where the user picks a location, speed unit, temperature scale, refresh
 * frequency and startup option, all kept in Settings.Default. Typing in txtCity sends the text to
 * YahooWeatherController.LoadLocations. When the controller raises its static LocationsLoaded
 * event with a list of names, the names are copied into Locations and shown in the cmbCities
 * drop-down, and picking one writes it back into txtCity. On Loaded, the two unit combo boxes are
 * filled from option lists built on first use and preselected from saved settings. The update
 * button writes the controls' values to Settings.Default, saves them, and asks the App to reset
 * the weather and apply the startup choice.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;
using System.Collections.Generic;
using WeatherApp.Controls;
using WeatherApp.WeatherCode;
using WeatherApp.Properties;

namespace WeatherApp
{
    /// <summary>
    /// Interaction logic for winConfiguration.xaml
    /// </summary>
    public partial class winConfiguration : INotifyPropertyChanged
    {
     
        /// <summary>
        /// Suggestion list shown in cmbCities. Only assigning a new list raises PropertyChanged.
        /// The Clear and AddRange calls in the LocationsLoaded handler change the list in place
        /// without a notification, so that handler refreshes the combo box by resetting ItemsSource
        /// itself.
        /// </summary>
        public List<string> Locations
        {
            get { return m_Locations; }
            set { m_Locations = value; NotifyPropertyChanged("Locations"); }
        }

        /// <summary>
        /// Backing lists for Cities, TemperatureType and SpeedUnits. Each starts empty, and a Count
        /// of zero tells its getter to fill it. The entries are therefore built on the first read,
        /// and the same list is returned after that.
        /// </summary>
        private List<CustomInfo> AllCities = new List<CustomInfo>();
        private List<CustomInfo> AllTemperatureTypes = new List<CustomInfo>();
        private List<CustomInfo> AllSpeedUnits = new List<CustomInfo>();
        
        /// <summary>
        /// Starts empty rather than null, though the LocationsLoaded handler still replaces a null
        /// list before using it.
        /// </summary>
        private List<string> m_Locations = new List<string>();
        /// <summary>
        /// Last text sent to LoadLocations; the KeyUp handler compares against it to skip repeated
        /// lookups. Because it starts empty, a key that leaves an empty box empty sends nothing.
        /// </summary>
        private string lookedUpText = string.Empty;

        public winConfiguration()
        {
            // Must run first: it creates txtCity and cmbCities from the XAML, and the following
            // lines use them.
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(winConfiguration_Loaded);
            // The event is static on the controller, and its handler reads the results from the
            // sender rather than from the event args.
            YahooWeatherController.LocationsLoaded += new RoutedEventHandler(YahooWeatherController_LocationsLoaded);
            txtCity.KeyUp += new KeyEventHandler(txtCity_KeyUp);
            // Setting Text in code raises no KeyUp, so showing the saved location does not start a
            // lookup.
            txtCity.Text = Properties.Settings.Default.Location;
            // Lets the XAML bindings resolve against this window's own properties.
            DataContext = this;
            // Keeps the suggestion drop-down open while its text is being edited.
            cmbCities.StaysOpenOnEdit = true;
            cmbCities.SelectionChanged += new SelectionChangedEventHandler(cmbCities_SelectionChanged);
        }

        /// <summary>
        /// Copies the chosen suggestion into txtCity, which is the value the update button saves.
        /// The null check skips the SelectionChanged that is raised when ItemsSource is cleared and
        /// the selection goes away.
        /// </summary>
        void cmbCities_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbCities.SelectedItem != null)
            {
                // Items are the strings from Locations, so ToString returns the name itself. This
                // change made in code raises no KeyUp, so no new lookup starts until a key is next
                // released in txtCity.
                txtCity.Text = cmbCities.SelectedItem.ToString();
            }
        }

        void txtCity_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyUp fires after the TextBox has applied the key, so the query uses the text as
            // typed. Keys that leave the text as it was, such as the arrows, start no lookup.
            if (txtCity.Text == lookedUpText)
                return;
            // Each distinct text is sent once per change, so typing "Lon" sends "L", "Lo" and
            // "Lon" as three lookups.
            lookedUpText = txtCity.Text;
            YahooWeatherController.LoadLocations(lookedUpText);
        }

        /// <summary>
        /// Handles the controller's result. If the sender is not a List&lt;string&gt;, or is an
        /// empty list, the current suggestions and drop-down stay as they were, so a lookup with no
        /// matches keeps the previous names showing.
        /// </summary>
        void YahooWeatherController_LocationsLoaded(object sender, RoutedEventArgs e)
        {
            if(Locations == null)
                Locations = new List<string>();
            if (sender is List<string> && (sender as List<String>).Count > 0)
            {
                // The list is filled in place, keeping the same instance that Locations and any
                // binding to it hold.
                Locations.Clear();
                Locations.AddRange(sender as List<String>);
                if (Locations.Count > 0)
                {
                    // Assigning the same list again would not make the ComboBox reread it, so
                    // ItemsSource is cleared first to force the new names to show.
                    cmbCities.ItemsSource = null;
                    cmbCities.ItemsSource = Locations;
                    // Opens the drop-down so the suggestions appear while the user is still typing
                    // in txtCity.
                    cmbCities.IsDropDownOpen = true;
                }
            }
        }

        /// <summary>
        /// Fixed list of city choices with "Other" as the first entry. In each entry SelectedValue
        /// equals DisplayValue.
        /// </summary>
        public List<CustomInfo> Cities
        {

            get
            {
                if (AllCities.Count == 0)
                {

                    AllCities.Add(new CustomInfo { DisplayValue = "Other", SelectedValue = "Other" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Abidjan", SelectedValue="Abidjan" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Ahmedabad", SelectedValue = "Ahmedabad" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Alexandria", SelectedValue = "Alexandria" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Ankara", SelectedValue = "Ankara" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Baghdad", SelectedValue = "Baghdad" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Bangkok", SelectedValue = "Bangkok" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Beijing", SelectedValue = "Beijing" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Bengaluru", SelectedValue = "Bengaluru" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Berlin", SelectedValue = "Berlin" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Bogotá", SelectedValue = "Bogotá" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Buenos Aires", SelectedValue = "Buenos Aires" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Busan", SelectedValue = "Busan" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Cairo", SelectedValue = "Cairo" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Cape Town", SelectedValue = "Cape Town" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Changchun", SelectedValue = "Changchun" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Chengdu", SelectedValue = "Chengdu" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Chennai", SelectedValue = "Chennai" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Chongqing", SelectedValue = "Chongqing" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Dalian", SelectedValue = "Dalian" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Delhi", SelectedValue = "Delhi" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Dhaka", SelectedValue = "Dhaka" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Dongguan", SelectedValue = "Dongguan" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Durban", SelectedValue = "Durban" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Foshan", SelectedValue = "Foshan" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Guangzhou", SelectedValue = "Guangzhou" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Hangzhou", SelectedValue = "Hangzhou" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Hanoi", SelectedValue = "Hanoi" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Harbin", SelectedValue = "Harbin" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Ho Chi Minh City", SelectedValue = "Ho Chi Minh City" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Hong Kong", SelectedValue = "Hong Kong" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Huizhou", SelectedValue = "Huizhou" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Hyderabad", SelectedValue = "Hyderabad" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Istanbul", SelectedValue = "Istanbul" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Jaipur", SelectedValue = "Jaipur" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Jakarta", SelectedValue = "Jakarta" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Jeddah", SelectedValue = "Jeddah" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Jiangmen", SelectedValue = "Jiangmen" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Jiaxing", SelectedValue = "Jiaxing" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Jieyang", SelectedValue = "Jieyang" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Jinan", SelectedValue = "Jinan" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Jinhua", SelectedValue = "Jinhua" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Johannesburg", SelectedValue = "Johannesburg" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Kanpur", SelectedValue = "Kanpur" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Karachi", SelectedValue = "Karachi" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Kinshasa", SelectedValue = "Kinshasa" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Kolkata", SelectedValue = "Kolkata" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Lagos", SelectedValue = "Lagos" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Lahore", SelectedValue = "Lahore" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Lima", SelectedValue = "Lima" });
                    AllCities.Add(new CustomInfo { DisplayValue = "London", SelectedValue = "London" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Los Angeles", SelectedValue = "Los Angeles" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Madrid", SelectedValue = "Madrid" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Manila", SelectedValue = "Manila" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Maoming", SelectedValue = "Maoming" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Meizhou", SelectedValue = "Meizhou" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Mexico City", SelectedValue = "Mexico City" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Moscow", SelectedValue = "Moscow" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Mumbai", SelectedValue = "Mumbai" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Nairobi", SelectedValue = "Nairobi" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Nanjing", SelectedValue = "Nanjing" });
                    AllCities.Add(new CustomInfo { DisplayValue = "New York City", SelectedValue = "New York City" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Ningbo", SelectedValue = "Ningbo" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Osaka", SelectedValue = "Osaka" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Pune", SelectedValue = "Pune" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Pyongyang", SelectedValue = "Pyongyang" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Qingdao", SelectedValue = "Qingdao" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Riyadh", SelectedValue = "Riyadh" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Saint Petersburg", SelectedValue = "Saint Petersburg" });
                    AllCities.Add(new CustomInfo { DisplayValue = "São Paulo", SelectedValue = "São Paulo" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Seoul", SelectedValue = "Seoul" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Shanghai", SelectedValue = "Shanghai" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Shantou", SelectedValue = "Shantou" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Shaoxing", SelectedValue = "Shaoxing" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Shenyang", SelectedValue = "Shenyang" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Shenzhen", SelectedValue = "Shenzhen" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Shijiazhuang", SelectedValue = "Shijiazhuang" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Singapore", SelectedValue = "Singapore" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Surat", SelectedValue = "Surat" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Taizhou", SelectedValue = "Taizhou" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Abidjan", SelectedValue="Abidjan" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Tehran", SelectedValue = "Tehran" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Tianjin", SelectedValue = "Tianjin" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Tokyo", SelectedValue = "Tokyo" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Wenzhou", SelectedValue = "Wenzhou" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Wuhan", SelectedValue = "Wuhan" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Xi'an", SelectedValue = "Xi'an" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Yangon", SelectedValue = "Yangon" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Yokohama", SelectedValue = "Yokohama" });
                    AllCities.Add(new CustomInfo { DisplayValue = "Zhanjiang", SelectedValue = "Zhanjiang" });
                }
                return AllCities;
           
            }
        }

        /// <summary>
        /// Both entries use the same text for display and for the stored value. Saving DisplayValue
        /// on update and matching SelectedValue on load therefore refer to the same string.
        /// </summary>
        public List<CustomInfo> TemperatureType
        {
            get
            {
                if (AllTemperatureTypes.Count == 0)
                {
                    AllTemperatureTypes.Add(new CustomInfo { DisplayValue = "Fahrenheit", SelectedValue = "Fahrenheit" });
                    AllTemperatureTypes.Add(new CustomInfo { DisplayValue = "Celsius", SelectedValue = "Celsius" });
                }
                return AllTemperatureTypes;
            }
        }

        /// <summary>
        /// Unlike the other lists, the stored value differs from the display text: "Kilo Meters" is
        /// saved as "KM" and "Miles Hour" as "Miles".
        /// </summary>
        public List<CustomInfo> SpeedUnits
        {
            get
            {
                if (AllSpeedUnits.Count == 0)
                {
                    AllSpeedUnits.Add(new CustomInfo { DisplayValue = "Kilo Meters", SelectedValue = "KM" });
                    AllSpeedUnits.Add(new CustomInfo { DisplayValue = "Miles Hour", SelectedValue = "Miles" });
                }
                return AllSpeedUnits;
            }
        }

        /// <summary>
        /// Fills and preselects the unit combo boxes once the window has loaded, then copies the
        /// saved frequency and startup flag into their controls.
        /// </summary>
        void winConfiguration_Loaded(object sender, RoutedEventArgs e)
        {
            cmbSpeedUnits.ItemsSource = null;
            cmbSpeedUnits.ItemsSource = this.SpeedUnits;
            // These paths name CustomInfo properties: the selected value is the stored code, and
            // the shown text is the readable name.
            cmbSpeedUnits.SelectedValuePath = "SelectedValue";
            cmbSpeedUnits.DisplayMemberPath = "DisplayValue";

            cmbTemperatureType.ItemsSource = null;
            cmbTemperatureType.ItemsSource = this.TemperatureType;
            cmbTemperatureType.SelectedValuePath = "SelectedValue";
            cmbTemperatureType.DisplayMemberPath = "DisplayValue";
            // Preselects the saved speed unit only when some entry's SelectedValue matches it. For
            // example, a saved "Miles" selects the "Miles Hour" entry, and an unmatched saved
            // value leaves nothing selected.
            if (cmbSpeedUnits.ItemsSource is List<CustomInfo> && 
                (cmbSpeedUnits.ItemsSource as List<CustomInfo>).Count > 0 &&
                (cmbSpeedUnits.ItemsSource as List<CustomInfo>).Where(p => p.SelectedValue==WeatherApp.Properties.Settings.Default.SpeedUnits).Count() > 0)
            {
                cmbSpeedUnits.SelectedItem = ((cmbSpeedUnits.ItemsSource as List<CustomInfo>).Where(p => p.SelectedValue == WeatherApp.Properties.Settings.Default.SpeedUnits).First());
            }
            // Matches the saved TempType against SelectedValue. Since that equals DisplayValue for
            // both entries, this also finds the values written by the update button.
            cmbTemperatureType.SelectedItem = (cmbTemperatureType.ItemsSource as List<CustomInfo>).Where(p => p.SelectedValue == WeatherApp.Properties.Settings.Default.TempType).First();
            frequency.Value = WeatherApp.Properties.Settings.Default.Frequency;
            tglRunAtStartup.IsChecked = WeatherApp.Properties.Settings.Default.RunAtStartup;
        }

        /// <summary>
        /// Overrides a base-class member: the getter returns null and the setter discards whatever
        /// it is given.
        /// </summary>
        protected override string ControlDay
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Supplies no grid; the getter returns null.
        /// </summary>
        protected override Grid MainGrid
        {
            get { return null; }
        }
        /// <summary>
        /// Copies each control's value into Settings.Default. A setting whose control has no
        /// selection, or an all-blank city, keeps its earlier value.
        /// </summary>
        private void btnUpdate_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                if (cmbSpeedUnits.SelectedItem != null)
                {
                    CustomInfo item = cmbSpeedUnits.SelectedItem as CustomInfo;
                    if (item != null)
                    {
                        // Stores the code, for example "KM", rather than the shown text, matching
                        // how winConfiguration_Loaded looks it up.
                        WeatherApp.Properties.Settings.Default.SpeedUnits = item.SelectedValue;
                    }
                }

                // A city made only of spaces counts as blank and is not saved.
                if (!string.IsNullOrWhiteSpace(txtCity.Text))
                {
                    Properties.Settings.Default.Location = txtCity.Text;
                }

                if (cmbTemperatureType.SelectedItem != null)
                {
                    CustomInfo item = cmbTemperatureType.SelectedItem as CustomInfo;
                    if(item != null)
                    {
                        // Stores DisplayValue, which for these entries is the same as
                        // SelectedValue.
                        WeatherApp.Properties.Settings.Default.TempType = item.DisplayValue;
                    }
                }
                // For a floating-point value, Convert.ToInt32 rounds to the nearest whole number
                // and sends halves to the even one, so 2.5 becomes 2 and 3.5 becomes 4.
                WeatherApp.Properties.Settings.Default.Frequency = Convert.ToInt32(frequency.Value);
                // IsChecked is a nullable bool; comparing it with true turns an unset (null) state
                // into false.
                WeatherApp.Properties.Settings.Default.RunAtStartup = tglRunAtStartup.IsChecked==true;
                if (!string.IsNullOrWhiteSpace(this.txtCity.Text))
                    WeatherApp.Properties.Settings.Default.Location = txtCity.Text;
                // Settings are persisted before the weather reset and startup registration. A
                // failure in either call therefore keeps the saved values, and the catch below
                // tells the user of any exception from this block.
                WeatherApp.Properties.Settings.Default.Save();
                ((App)Application.Current).ResetWeather();
                ((App)Application.Current).RunApplicationAtStarup();
            }
            catch (Exception ex)
            {
                // Shows only the exception's message, in a box titled "Update".
                MessageBox.Show(ex.Message, "Update");
            }
            finally
            {
            
            }
        }

        /// <summary>
        /// Raised only by the Locations setter in this class.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached; info is the property name passed to the
        /// handlers.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Hands a web address to Process.Start, which opens it with the system's handler for that
        /// kind of address.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.forecast-site.example");
        }
    }
}
