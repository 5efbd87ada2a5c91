/*
 * Builds the weather page's visual tree in code and binds every control to a WeatherViewModel it
 * creates itself. Most labels read through SelectedDayWeather. The refresh icon and
 * pull-to-refresh both run RefreshCommand.
 */
using AP.MobileToolkit.Xaml;
using MarcTron.Plugin.Controls;
using WeatherApp.Behaviours;
using WeatherApp.Converters;
using WeatherApp.Services;
using WeatherApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WeatherApp.Views
{
    public partial class WeatherPage : ContentPage
    {
        // Constructor
        public WeatherPage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SetBinding(BackgroundImageSourceProperty,
                new Binding("SelectedDayWeather.Icon", converter: ProvideConverter(new StringToBackgroundImageConverter())));
            BindingContext = new WeatherViewModel();

            // Header: city name with share and refresh buttons
            var headerGrid = new Grid();
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.RowDefinitions.Add(new RowDefinition());
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var cityLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 46d,
                TextColor = Color.White
            };
            Grid.SetColumn(cityLabel, 0);
            Grid.SetRow(cityLabel, 0);
            Grid.SetRowSpan(cityLabel, 2);
            cityLabel.SetBinding(Label.TextProperty, new Binding("City"));
            headerGrid.Children.Add(cityLabel);

            var shareImage = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(5d),
                Source = CreateIconSource("fas fa-share-alt")
            };
            Grid.SetRow(shareImage, 0);
            Grid.SetColumn(shareImage, 1);
            var shareTap = new TapGestureRecognizer();
            shareTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShareCommand"));
            shareTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("SelectedDayWeather.FunnyDescription"));
            shareImage.GestureRecognizers.Add(shareTap);
            headerGrid.Children.Add(shareImage);

            var refreshImage = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(5d),
                Source = CreateIconSource("fas fa-redo-alt")
            };
            Grid.SetColumn(refreshImage, 1);
            Grid.SetRow(refreshImage, 1);
            var refreshTap = new TapGestureRecognizer();
            refreshTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("RefreshCommand"));
            refreshTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("SelectedDayWeather.FunnyDescription"));
            refreshImage.GestureRecognizers.Add(refreshTap);
            headerGrid.Children.Add(refreshImage);

            var dayLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 36d,
                TextColor = Color.LightGray
            };
            dayLabel.SetBinding(Label.TextProperty,
                new Binding("SelectedDayWeather.Day", converter: ProvideConverter(new DayOfWeekConverter())));

            // Conditions: icon, temperatures, description, sunrise and sunset
            var conditionsGrid = new Grid
            {
                Margin = new Thickness(0d, 20d, 0d, 0d),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            conditionsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            conditionsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            conditionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            conditionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var conditionImage = new Image
            {
                HeightRequest = 160d,
                WidthRequest = 160d,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(conditionImage, 0);
            Grid.SetColumn(conditionImage, 0);
            conditionImage.SetBinding(Image.SourceProperty,
                new Binding("SelectedDayWeather.Icon", converter: ProvideConverter(new StringToConditionImageConverter())));
            conditionsGrid.Children.Add(conditionImage);

            var temperatureStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(temperatureStack, 0);
            Grid.SetColumn(temperatureStack, 1);

            var currentTemperatureLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 90d,
                HorizontalOptions = LayoutOptions.End,
                TextColor = Color.White
            };
            currentTemperatureLabel.SetBinding(IsVisibleProperty, new Binding("IsToday"));
            currentTemperatureLabel.SetBinding(Label.TextProperty,
                new Binding("CurrenTemperature", converter: ProvideConverter(new DoubleToTemperatureStringConverter())));
            temperatureStack.Children.Add(currentTemperatureLabel);

            var maxTemperatureLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 60d,
                HorizontalOptions = LayoutOptions.End,
                TextColor = Color.White
            };
            maxTemperatureLabel.SetBinding(IsVisibleProperty,
                new Binding("IsToday", converter: ProvideConverter(new InverseBoolConverter())));
            maxTemperatureLabel.SetBinding(Label.TextProperty,
                new Binding("SelectedDayWeather.Maxtemperature", converter: ProvideConverter(new DoubleToTemperatureStringConverter())));
            temperatureStack.Children.Add(maxTemperatureLabel);

            var minTemperatureLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 60d,
                HorizontalOptions = LayoutOptions.End,
                TextColor = Color.LightGray
            };
            minTemperatureLabel.SetBinding(IsVisibleProperty,
                new Binding("IsToday", converter: ProvideConverter(new InverseBoolConverter())));
            minTemperatureLabel.SetBinding(Label.TextProperty,
                new Binding("SelectedDayWeather.Mintemperature", converter: ProvideConverter(new DoubleToTemperatureStringConverter())));
            temperatureStack.Children.Add(minTemperatureLabel);
            conditionsGrid.Children.Add(temperatureStack);

            var descriptionLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 24d,
                HorizontalOptions = LayoutOptions.End,
                TextColor = Color.WhiteSmoke,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(descriptionLabel, 1);
            Grid.SetColumn(descriptionLabel, 1);
            descriptionLabel.SetBinding(Label.TextProperty, new Binding("SelectedDayWeather.Description"));
            conditionsGrid.Children.Add(descriptionLabel);

            var sunStack = new StackLayout
            {
                Margin = new Thickness(0d, 0d, 0d, 5d),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(sunStack, 1);
            Grid.SetColumn(sunStack, 0);
            sunStack.Children.Add(new Image
            {
                HeightRequest = 50d,
                WidthRequest = 50d,
                Source = ImageSource.FromFile("sunrise.png"),
                VerticalOptions = LayoutOptions.Center
            });

            var sunriseLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center
            };
            sunriseLabel.SetBinding(Label.TextProperty, new Binding("SelectedDayWeather.Sunrise"));
            sunStack.Children.Add(sunriseLabel);

            var sunsetLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.LightGray,
                VerticalOptions = LayoutOptions.Center
            };
            sunsetLabel.SetBinding(Label.TextProperty, new Binding("SelectedDayWeather.Sunset"));
            sunStack.Children.Add(sunsetLabel);
            conditionsGrid.Children.Add(sunStack);

            var funnyDescriptionLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                FontSize = 36d,
                TextColor = Color.WhiteSmoke
            };
            funnyDescriptionLabel.SetBinding(Label.TextProperty, new Binding("SelectedDayWeather.FunnyDescription"));

            var weatherStack = new StackLayout
            {
                Padding = new Thickness(15d),
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            weatherStack.Children.Add(headerGrid);
            weatherStack.Children.Add(dayLabel);
            weatherStack.Children.Add(conditionsGrid);
            weatherStack.Children.Add(funnyDescriptionLabel);

            // Seven-day forecast strip
            SevenDayFlexLayout = new FlexLayout
            {
                Margin = new Thickness(0d, 0d, 0d, 20d),
                AlignContent = FlexAlignContent.Start,
                Direction = FlexDirection.Row,
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            SevenDayFlexLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("SevenDayForecast"));
            var itemTappedBehavior = new FlexLayoutItemTappedBehavior();
            itemTappedBehavior.SetBinding(FlexLayoutItemTappedBehavior.CommandProperty, new Binding("ViewDayWeatherTapCommand"));
            SevenDayFlexLayout.Behaviors.Add(itemTappedBehavior);
            BindableLayout.SetItemTemplate(SevenDayFlexLayout,
                new DataTemplate(new DayTemplateLoader { root = this }.LoadDataTemplate));

            var forecastScrollView = new ScrollView
            {
                Orientation = ScrollOrientation.Horizontal,
                Content = SevenDayFlexLayout
            };

            var contentStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            contentStack.Children.Add(weatherStack);
            contentStack.Children.Add(forecastScrollView);

            var refreshView = new RefreshView
            {
                Content = new ScrollView
                {
                    Orientation = ScrollOrientation.Vertical,
                    Content = contentStack
                }
            };
            refreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsBusy", BindingMode.OneWay));

            // Banner advert
            var adView = new MTAdView
            {
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            adView.SetValue(MTAdView.PersonalizedAdsProperty, (bool?)true);
            adView.SetValue(MTAdView.AdsIdProperty, "ca-app-pub-0000000000000000/0000000000");
            switch (Device.Idiom)
            {
                case TargetIdiom.Phone:
                    adView.HeightRequest = 50d;
                    break;
                case TargetIdiom.Tablet:
                case TargetIdiom.Desktop:
                    adView.HeightRequest = 90d;
                    break;
            }

            var pageStack = new StackLayout();
            pageStack.Children.Add(refreshView);
            pageStack.Children.Add(adView);
            Content = pageStack;
        }

        private static IValueConverter ProvideConverter(IMarkupExtension converterExtension)
        {
            // The service provider is passed as null, so any converter extension given here must
            // not need one.
            return (IValueConverter)converterExtension.ProvideValue(null);
        }

        private static ImageSource CreateIconSource(string iconName)
        {
            // Resolves the icon name to a glyph string, which is drawn as a white 30-unit font
            // image.
            var glyph = ((IMarkupExtension<string>)new IconExtension { IconName = iconName }).ProvideValue(null);
            return new FontImageSource
            {
                Glyph = glyph,
                Color = Color.White,
                Size = 30d
            };
        }
    }
}
