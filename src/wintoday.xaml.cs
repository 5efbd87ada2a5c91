/*
 * Tabbed weather window whose views are today, five days, hourly and setup. On load the main area
 * gets a Today control. After that, each tab selection looks up the control for its module by a
 * name registered with the window, or builds and registers one. A cached control is then reused
 * and refreshed from the App's Today or Days data. SetData, ResetTiming, MakeBusy and MakeUnBusy
 * run their work through Dispatcher.Invoke, so callers on other threads reach the UI safely.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Diagnostics;
using WeatherApp.WeatherCode.Classes;
using WeatherApp.WeatherCode;
using WeatherApp.Definitions;
using MahApps.Metro.Controls;

namespace WeatherApp
{
    /// <summary>
    /// Interaction logic for winToday.xaml
    /// </summary>
    public partial class winToday : WeatherApp.Controls.SBaseWindow
    {
        public winToday()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(winToday_Loaded);
        }

        void winToday_Loaded(object sender, RoutedEventArgs e)
        {
            // StateChanged is hooked only after the first load, so state changes before then are
            // not handled.
            this.StateChanged += new EventHandler(winToday_StateChanged);
            // The first Today view is built directly by CreateControl rather than FindControl, so
            // it is not registered under its key and receives no data here.
            this.contentControl.Content = CreateControl(ModuleTypes.Today);
        }

        void winToday_StateChanged(object sender, EventArgs e)
        {
            // Minimizing hides the window and maximizing shows it again; restoring to Normal
            // matches neither branch and does nothing.
            if (WindowState == System.Windows.WindowState.Minimized)
            {
                this.Hide();
            }
            else if(WindowState == System.Windows.WindowState.Maximized)
            {
                this.Show();
            }
        }

        /// <summary>
        /// Create specific control as per module type
        /// </summary>
        private UserControl CreateControl(ModuleTypes p_modules)
        {
            UserControl control = null;
            // Any module other than Today, Detail or Hourly falls through to the configuration
            // control.
            if (p_modules == ModuleTypes.Today)
            {
               // The today control's grid brush is parsed from a hex colour string.
               var  color = (Color)ColorConverter.ConvertFromString("#3D3D3D");
               control = new ucTodaysTemperature() { GridColor = new SolidColorBrush(color) };
            }
            else if (p_modules == ModuleTypes.Detail)
            {
                control = new Detail();
            }
            else if (p_modules == ModuleTypes.Hourly)
            {
                control = new WinHourly();
            }
            else
            {
                control = new winConfiguration();
            }
            return control;

        }

        /// <summary>
        /// Register the control with this window
        /// window must own all controls which interact
        /// </summary>
        private void RegisterControl(string key, UserControl p_controlToRegister)
        {
            // RegisterName throws when the name already exists in the window's namescope, so an
            // existing registration is left as it is.
            if (this.FindName(key) == null)
            {
                this.RegisterName(key, p_controlToRegister);
            }
        }

        /// <summary>
        /// find the control or create an instance if already not created
        /// </summary>
        private UserControl FindControl(ModuleTypes p_modules)
        {
            UserControl control = null;
            // The key is derived from the enum name, so Hourly gives "WeatherApp_Hourly_Key".
            string key = GetControlKey(p_modules);
            // The first lookup for a module creates and registers its control, and later lookups
            // return that same instance.
            if (this.FindName(key) == null)
            {
                control = CreateControl(p_modules);
                RegisterControl(key, control);
            }
            else
            {
                control = this.FindName(key) as UserControl;
            }
            // Data is refreshed on every lookup, new or cached, but only Detail and today controls
            // receive any; hourly and configuration controls get none.
            if (control is Detail)
            {
                (control as Detail).SetData(((App)App.Current).Days);
            }
            else if (control is ucTodaysTemperature)
            {
                (control as ucTodaysTemperature).SetLocationName();
                (control as ucTodaysTemperature).SetData(((App)App.Current).Today);
            }
            return control;
        }

        /// <summary>
        /// Get the control key based by module type
        /// </summary>
        public string GetControlKey(ModuleTypes p_ModuleType)
        {
            return "WeatherApp_" + p_ModuleType.ToString() + "_Key";
        }

        /// <summary>
        /// Sets the weather forecast for today
        /// </summary>
        internal void SetData(WeatherAppToday p_Today)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                // Data reaches the view only when the main area currently holds a today control;
                // otherwise p_Today is dropped.
                if (this.contentControl.Content is ucTodaysTemperature)
                {
                    (this.contentControl.Content as ucTodaysTemperature).SetLocationName();
                    (this.contentControl.Content as ucTodaysTemperature).SetData(p_Today);
                }
            }));
        }

        private void TabControl_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            if (this.TabControl.SelectedItem != null)
            {
                TabItem item = this.TabControl.SelectedItem as TabItem;
                // Tabs are matched by their lower-cased header text, so changing a header's
                // wording in the markup stops its branch from running.
                if (item.Header.ToString().ToLower() == "today")
                {
                    // If the host field is null, a new TransitioningContentControl is assigned to
                    // it before the content is set.
                    if (contentControl == null)
                    {
                        contentControl = new MahApps.Metro.Controls.TransitioningContentControl();
                    }
                    this.contentControl.Content = FindControl(ModuleTypes.Today); 
                }
                else if (item.Header.ToString().ToLower() == "5 days")
                {
                    if (contentControl5Days == null)
                    {
                        contentControl5Days = new MahApps.Metro.Controls.TransitioningContentControl();
                    }
                    this.contentControl5Days.Content = FindControl(ModuleTypes.Detail);
                }
                else if (item.Header.ToString().ToLower() == "hourly")
                {
                    if (contentControlHourly == null)
                    {
                        contentControlHourly = new MahApps.Metro.Controls.TransitioningContentControl();
                    }
                    this.contentControlHourly.Content = FindControl(ModuleTypes.Hourly);
                }
                else if (item.Header.ToString().ToLower() == "setup")
                {
                    if (contentControlConfiguration == null)
                    {
                        contentControlConfiguration = new MahApps.Metro.Controls.TransitioningContentControl();
                    }
                    this.contentControlConfiguration.Content = FindControl(ModuleTypes.Configuration);
                }
            }
        }

        public void MakeBusy()
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
            }));
        }
        public void MakeUnBusy()
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
            }));
        }

        /// <summary>
        /// The five-day view is updated only when that host currently shows a Detail control.
        /// </summary>
        internal void SetData(List<WeatherDay> Days)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                if (this.contentControl5Days.Content is Detail)
                {
                    (this.contentControl5Days.Content as Detail).SetData(Days);
                }
            }));
        }

        public void ResetTiming()
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    // The today control's ResetTime runs only when the main host exists and shows
                    // a today control.
                    if (this.contentControl != null && this.contentControl.Content is ucTodaysTemperature)
                    {
                        (this.contentControl.Content as ucTodaysTemperature).ResetTime();
                    }
                }));
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // This does the same as selecting the hourly tab and reuses the registered hourly
            // control.
            if (contentControlHourly == null)
            {
                contentControlHourly = new MahApps.Metro.Controls.TransitioningContentControl();
            }
            this.contentControlHourly.Content = FindControl(ModuleTypes.Hourly);
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // Process.Start hands the web address to the shell, which opens it in the default
            // handler.
            Process.Start("http://www.cynovan.example");
        }

        internal void ShowToday()
        {
            // Selecting index 0 raises SelectionChanged, so the handler branch that matches the
            // first tab's header loads its view.
            this.TabControl.SelectedIndex = 0;
        }

    }
}
