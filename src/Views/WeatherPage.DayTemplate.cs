/*
 * Builds the views for one forecast day: a grid of views whose text, image and markers come from
 * bindings on the item's properties, so nothing shows until a binding context is set. Each call
 * makes a new set of views and returns them as one grid.
 */
using WeatherApp.Converters;
using Xamarin.Forms;

namespace WeatherApp.Views
{
    public partial class WeatherPage : ContentPage
    {
		internal object LoadDataTemplate()
		{
			// The top marker binds IsSelected through InverseBoolConverter while the bottom marker
			// binds it directly, so an unselected day shows a bar above it and a selected one
			// shows a bar below; the two bindings must stay opposite for the bar to move.
			var topMarker = new BoxView()
			{
				BackgroundColor = Color.GreenYellow,
				HeightRequest = 4,
			};
			Grid.SetRow(topMarker, 0);
			Grid.SetColumnSpan(topMarker, 2);
			topMarker.SetBinding(BoxView.IsVisibleProperty,
				new Binding("IsSelected", converter: new InverseBoolConverter()));

			var dayLabel = new Label()
			{
				FontAttributes = FontAttributes.Bold,
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				HorizontalOptions = LayoutOptions.Start,
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.Center,
			};
			Grid.SetRow(dayLabel, 1);
			Grid.SetColumnSpan(dayLabel, 2);
			Grid.SetColumn(dayLabel, 0);
			dayLabel.SetBinding(Label.TextProperty,
				new Binding("Day", converter: new DayOfWeekConverter()));

			var conditionImage = new Image()
			{
				HeightRequest = 50,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 50,
			};
			// Spanning rows 2 and 3 sets the image beside both the high and the low temperature in
			// column 1.
			Grid.SetRow(conditionImage, 2);
			Grid.SetRowSpan(conditionImage, 2);
			Grid.SetColumn(conditionImage, 0);
			conditionImage.SetBinding(Image.SourceProperty,
				new Binding("Icon", converter: new StringToConditionImageConverter()));

			var maxTemperatureLabel = new Label()
			{
				FontAttributes = FontAttributes.Bold,
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				HorizontalOptions = LayoutOptions.End,
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.Center,
			};
			Grid.SetRow(maxTemperatureLabel, 2);
			Grid.SetColumn(maxTemperatureLabel, 1);
			// The same converter formats both temperatures, so the high and the low always share
			// one format; only their row and colour differ.
			maxTemperatureLabel.SetBinding(Label.TextProperty,
				new Binding("Maxtemperature", converter: new DoubleToTemperatureStringConverter()));

			var minTemperatureLabel = new Label()
			{
				FontAttributes = FontAttributes.Bold,
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				HorizontalOptions = LayoutOptions.End,
				TextColor = Color.LightGray,
				VerticalOptions = LayoutOptions.Center,
			};
			Grid.SetRow(minTemperatureLabel, 3);
			Grid.SetColumn(minTemperatureLabel, 1);
			minTemperatureLabel.SetBinding(Label.TextProperty,
				new Binding("Mintemperature", converter: new DoubleToTemperatureStringConverter()));

			var bottomMarker = new BoxView()
			{
				BackgroundColor = Color.GreenYellow,
				HeightRequest = 4,
			};
			Grid.SetRow(bottomMarker, 4);
			Grid.SetColumnSpan(bottomMarker, 2);
			Grid.SetColumn(bottomMarker, 0);
			bottomMarker.SetBinding(BoxView.IsVisibleProperty, new Binding("IsSelected"));

			// The five auto rows hold the top marker in row 0, the day in row 1, the high in row
			// 2, the low in row 3 (the image spans rows 2 and 3) and the bottom marker in row 4;
			// placing a new view in another row needs a matching RowDefinition here.
			var grid = new Grid()
			{
				Padding = 5,
				VerticalOptions = LayoutOptions.End,
			};

			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			// The fixed width bounds the two auto columns; the 50-wide image plus 5 of padding on
			// each side leaves about 45 for the temperature column.
			grid.WidthRequest = 105;

			grid.Children.Add(topMarker);
			grid.Children.Add(dayLabel);
			grid.Children.Add(conditionImage);
			grid.Children.Add(maxTemperatureLabel);
			grid.Children.Add(minTemperatureLabel);
			grid.Children.Add(bottomMarker);

			return grid;
		}
	}
}
