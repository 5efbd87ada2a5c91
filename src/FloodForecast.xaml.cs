/*
 * Builds a flood page with three tile maps (flood-prone areas, flood forecast, rainfall forecast)
 * and a river discharge chart. The constructor clears the map sublayers and starts the discharge
 * fetch. OnAppearing then adds the region and prone-area shape sublayers.
 * WaitForSublayersToRenderAsync waits until the sublayer counts match before fading the maps in
 * and running AddFloodWarningAreas. That method queries rainfall per station and fills the marker
 * collections. A scrolling banner is driven by a frame timer whose lifetime is tied to the shared
 * bannerTimer counter.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Maps;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using WeatherApp.Helpers;
using WeatherApp.Models;
using WeatherApp.Services;
using Color = Microsoft.Maui.Graphics.Color;
using Microsoft.Maui.ApplicationModel;
using System.Threading.Tasks;
using Microsoft.Maui.Devices;

namespace WeatherApp;

public partial class FloodForecast : ContentPage
{
	/// <summary>
	/// Starting zoom for the prone-areas map; the constructor copies it into zoomfactor2_prone.
	/// </summary>
	public double zoomfactor1_prone =  9.2;
	public double zoomfactor1_forecast = 9.2;

	/// <summary>
	/// Holds one rainfall value per station that crossed its flood limit, so its Count becomes the
	/// number of flood alerts shown.
	/// </summary>
	public List<double> ListOfRainfall_Flood_Volumes = new List<double>();
	public List<double> ListOfRainfall_Plain_Volumes = new List<double>();

	/// <summary>
	/// Chart data for river discharge, replaced on each fetch; one entry per day returned by the
	/// flood API.
	/// </summary>
	public ObservableCollection<RiverData> RiverData { get; set; } = new ObservableCollection<RiverData>();


	public FloodForecast()
	{
		// BindingContext is set to the page itself, so XAML bindings such as RiverData resolve
		// against these properties.
		InitializeComponent();
		NavigationPage.SetHasNavigationBar(this, false);
		BindingContext = this;
		WeatherList = new List<Models.List>();
		interval = 0;
		past = 7;
		next = 7;
		status_load = "show";
		maptype = "prone+forecast";

		// The hide buttons of both maps start hidden.
		Btn_hide_districts_proneAreasMap.IsVisible = false;
		Btn_hideDistrictnames_proneAreasMap.IsVisible = false;
		Btn_hideWardnames_proneAreasMap.IsVisible = false;
		Btn_hideWards_proneAreasMap.IsVisible = false;
		Btn_hideRoads_proneAreasMap.IsVisible = false;

		Btn_hide_districts_floodForecastMap.IsVisible = false;
		Btn_hideDistrictnames_floodForecastMap.IsVisible = false;
		Btn_hideWardnames_floodForecastMap.IsVisible = false;
		Btn_hideWards_floodForecastMap.IsVisible = false;
		Btn_hideRoads_floodForecastMap.IsVisible = false;

		// All three map layers use the same tile source and start centred on the same point, so
		// switching between the flood and rainfall maps shows matching views.
		FloodProneAreas_MapLayer.UrlTemplate = "https://tile.openstreetmap.org/{z}/{x}/{y}.png";

		FloodProneAreas_MapLayer.Center = new MapLatLng(-6.864432, 39.281638);

		FloodForecast_MapLayer.UrlTemplate = "https://tile.openstreetmap.org/{z}/{x}/{y}.png";

		FloodForecast_MapLayer.Center = new MapLatLng(-6.864432, 39.281638);

		RainfallForecast_MapLayer.UrlTemplate = "https://tile.openstreetmap.org/{z}/{x}/{y}.png";

		RainfallForecast_MapLayer.Center = new MapLatLng(-6.864432, 39.281638);

		zoomfactor2_prone = zoomfactor1_prone;
		zoomfactor2_forecast = zoomfactor1_forecast;

		// Emptying the sublayers here makes the counts start at zero, which the fixed expected
		// counts in WaitForSublayersToRenderAsync rely on.
		FloodProneAreas_MapLayer.Sublayers.Clear();
		FloodForecast_MapLayer.Sublayers.Clear();
		RainfallForecast_MapLayer.Sublayers.Clear();

		// This runs without being awaited, so the chart can fill in while the maps are still
		// loading; its failures surface as an alert.
		FetchAndDisplay_RiverDischargeData();

		// The maps stay disabled and invisible, and the prone map ignores touches, until
		// WaitForSublayersToRenderAsync fades them in.
		Maps_Box.IsEnabled = false;
		Maps_Box.Opacity=0;
		BouncingLabel.Opacity=0;	
		proneAreasMapContainer.InputTransparent = true;
		lbl_RainFloodMapTitle.Text = "Flood Map ";
	}

	protected override async void OnAppearing()
	{
		base.OnAppearing();
		// BouncingLabel only reaches opacity 1 after a finished alert check, so this restarts the
		// banner only when returning to a page that had already loaded.
		if (BouncingLabel.Opacity == 1) //the banner was shown before the page was left
		{
			StartScrollingText();
		}

		// The region sublayer must go in first. With maptype "prone+forecast" this gives the prone
		// layer 1 + 3 = 4 sublayers and each forecast layer 1, which are exactly the counts the
		// wait below checks.
		await AddDsmRegionSublayerAsync(); //adds dsm region boundary in flood prone region
		await  AddDsmFloodProneAreasSublayerAsync();
		await WaitForSublayersToRenderAsync(); //checks if sublayers were succesufully added
	}

	protected override void OnDisappearing()
	{
		base.OnDisappearing();
		// Changing the counter makes the running banner timer's callback return false, so the
		// timer ends on its next tick.
		bannerTimer++; //stops the banner's timer
	}

	/// <summary>
	/// Polls every 300 ms, up to 20 times (about 6 s). If the counts never match, the method
	/// returns without revealing the maps or running the alert check.
	/// </summary>
	private async Task WaitForSublayersToRenderAsync()
	{
		int attempts = 0;
		int maxAttempts = 20; // Prevent infinite loop

		int expectedCount = 4;

		while (attempts < maxAttempts)
		{
			await Task.Delay(300); 
			attempts++;

			if (FloodProneAreas_MapLayer.Sublayers.Count == expectedCount && FloodForecast_MapLayer.Sublayers.Count == 1 && RainfallForecast_MapLayer.Sublayers.Count == 1) 
			{
				// The loading overlay fades out while the progress bar and maps fade in together
				// over 5 s. The radar button stays disabled so a second alert check cannot start
				// during this one.
				await MainThread.InvokeOnMainThreadAsync(async () =>
				{
					Btn_radar.IsEnabled = false;
					ProgressBar_Flood.Opacity = 0;
					ProgressBar_Flood.IsVisible = true;
					await Task.Delay(100);
					var fadeOut = Flood_LoadPage.FadeTo(0, 5000, Easing.CubicInOut);
					var progressFadeIn = ProgressBar_Flood.FadeTo(1, 5000, Easing.CubicIn);
					var mapFadeIn = Maps_Box.FadeTo(1, 5000, Easing.Linear);
					await Task.WhenAll(fadeOut, progressFadeIn, mapFadeIn);
					Flood_LoadPage.IsVisible = true;
					Maps_Box.IsEnabled = true;
				});

				// Runs after the maps are visible, so markers appear on a map the user can already
				// see.
				await AddFloodWarningAreas();
				await MainThread.InvokeOnMainThreadAsync(async () =>
				{			
					await ProgressBar_Flood.FadeTo(0, 1000, Easing.CubicOut);
					ProgressBar_Flood.IsVisible = false;
					Btn_radar.IsEnabled = true;
					proneAreasMapContainer.InputTransparent = false;
					BouncingLabel.Opacity=1;
					// The banner is started through InitializeWarningBanner rather than directly,
					// because its start and end positions come from widths that may still be zero
					// right after the fade.
					InitializeWarningBanner(); 
				});
				break;
			}
		}
	}

	protected override bool OnBackButtonPressed()
	{
		// Replaces the whole navigation root with a new loading page. Returning true stops the
		// platform's default back handling.
		Application.Current.MainPage = new NavigationPage(new LoadingPage());
		return true;
	}


	/// <summary>
	/// Any failure here (network, JSON parsing, a missing "daily" property or a bad date) ends in
	/// the catch block and shows an alert. RiverData then keeps whatever was added before the
	/// failure.
	/// </summary>
	private async void FetchAndDisplay_RiverDischargeData()
	{
		try
		{
			string latitude = "-6.8235"; // Your Latitude
			string longitude = "39.2695"; // Your Longitude
			// The past and next counts set in the constructor go into the request; both are 7 by
			// default.
			string past_ = past.ToString(); // Number of past days to fetch 7 14 21 30 60 90
			string next_ = next.ToString(); // Number of forecast days to fetch 0 7 14 21 30 60 90 120 180 270

			string url = $"https://flood-api.open-meteo.com/v1/flood?latitude={latitude}&longitude={longitude}&daily=river_discharge&timezone=auto&past_days={past_}&forecast_days={next_}";

			using (HttpClient client = new HttpClient())
			{
				var response = await client.GetStringAsync(url);
				var jsonDocument = JsonDocument.Parse(response);
				var timeArray = jsonDocument.RootElement.GetProperty("daily").GetProperty("time").EnumerateArray();
				var dischargeArray = jsonDocument.RootElement.GetProperty("daily").GetProperty("river_discharge").EnumerateArray();

				// Clear the existing data before adding new data
				RiverData.Clear();

				// Walks the time and discharge arrays in step and stops at the end of the shorter
				// one. Because of &&, the discharge array is not advanced once the time array is
				// done.
				while (timeArray.MoveNext() && dischargeArray.MoveNext())
				{
					RiverData.Add(new RiverData
					{
						Date = DateTime.Parse(timeArray.Current.GetString()).ToString("MMM dd"),
						Discharge = dischargeArray.Current.GetDouble()
					});
				}

				// The width depends on RiverData.Count, so it must be set after the loop.
				// AdjustTimeSpan must run before the label text because the text uses next_name
				// and past_name.
				AdjustRiverDischargeChartSize();
				AdjustTimeSpan();
				lbl_DischargeDates.Text = $"Dates ({next_name} forecast, {past_name} past history)";

			}

		}
		catch (Exception)
		{
			await DisplayAlert("River discharge", "The river discharge data could not be loaded.", "OK");
		}
	}


	/// <summary>
	/// Turns the day counts into readable names. A value that matches none of the cases leaves the
	/// previous name in place.
	/// </summary>
	public void AdjustTimeSpan()
	{
		//PAST
		if(past ==7)
		{
			past_name = "1 Week";
		}
		if (past == 14)
		{
			past_name = "2 Weeks";
		}
		if (past == 21)
		{
			past_name = "3 Weeks";
		}
		if (past == 30)
		{
			past_name = "1 Month";
		}
		if (past == 60)
		{
			past_name = "2 Months";
		}
		if (past == 90)
		{
			past_name = "3 Months";
		}


		//FORECAST
		if (next == 7)
		{
			next_name = "1 Week";
		}
		if (next == 14)
		{
			next_name = "2 Weeks";
		}
		if(next == 21)
		{
			next_name = "3 Weeks";
		}
		if (next == 30)
		{
			next_name = "1 Month";
		}
		if (next == 60)
		{
			next_name = "2 Months";
		}
		if (next == 90)
		{
			next_name = "3 Months";
		}
		if (next == 180)
		{
			next_name = "6 Months";
		}
	}

	/// <summary>
	/// Widths are roughly 40 units per day. For example, 7 past + 7 forecast days gives 14 entries
	/// and a width of 570. A count not listed leaves the width unchanged.
	/// </summary>
	public void AdjustRiverDischargeChartSize()
	{
		if (RiverData.Count == 14)
		{
			RiverDischargeChart.WidthRequest = 570;

		}
		if (RiverData.Count == 21)
		{
			RiverDischargeChart.WidthRequest = 850;

		}
		if (RiverData.Count == 28)
		{
			RiverDischargeChart.WidthRequest = 1130;

		}
		if (RiverData.Count == 35)
		{
			RiverDischargeChart.WidthRequest = 1410;
		}
		if (RiverData.Count == 37)
		{
			RiverDischargeChart.WidthRequest = 1490;
		}
		if (RiverData.Count == 42)
		{
			RiverDischargeChart.WidthRequest = 1690;

		}
		if (RiverData.Count == 44)
		{
			RiverDischargeChart.WidthRequest = 1770;
		}
		if(RiverData.Count == 51)
		{
			RiverDischargeChart.WidthRequest = 2050;
		}
		if (RiverData.Count == 60)
		{
			RiverDischargeChart.WidthRequest = 2410;
		}
		if (RiverData.Count == 67)
		{
			RiverDischargeChart.WidthRequest = 2690;
		}
		if (RiverData.Count == 74)
		{
			RiverDischargeChart.WidthRequest = 2970;

		}
		if (RiverData.Count == 81)
		{
			RiverDischargeChart.WidthRequest = 3250;
		}
		if (RiverData.Count == 90)
		{
			RiverDischargeChart.WidthRequest = 3600;
		}
		if (RiverData.Count == 97)
		{
			RiverDischargeChart.WidthRequest = 3880;
		}
		if (RiverData.Count == 104) 
		{
			RiverDischargeChart.WidthRequest = 4160;
		}
		if (RiverData.Count == 111)
		{
			RiverDischargeChart.WidthRequest = 4440;
		}
		if (RiverData.Count == 120)
		{
			RiverDischargeChart.WidthRequest = 4800;
		}
		if (RiverData.Count == 150)
		{
			RiverDischargeChart.WidthRequest = 6000;
		}
		if (RiverData.Count == 180)
		{
			RiverDischargeChart.WidthRequest = 7190;
		}
		if (RiverData.Count == 187)
		{
			RiverDischargeChart.WidthRequest = 7470;
		}
		if (RiverData.Count == 194)
		{
			RiverDischargeChart.WidthRequest = 7750;
		}
		if (RiverData.Count == 201)
		{
			RiverDischargeChart.WidthRequest = 8030;
		}
		if (RiverData.Count == 210)
		{
			RiverDischargeChart.WidthRequest = 8390;
		}
		if (RiverData.Count == 240)
		{
			RiverDischargeChart.WidthRequest = 9580;
		}
		if (RiverData.Count == 270)
		{
			RiverDischargeChart.WidthRequest = 10780;
		}
	}


    /// <summary>
    /// Waits for the banner to have a real width before starting the scroll, so the start and end
    /// positions are not zero.
    /// </summary>
    private async void InitializeWarningBanner()
    {
        await WaitForLayoutReady();
        StartScrollingText();
    }

    /// <summary>
    /// Polls every 50 ms for at most 50 tries (about 2.5 s). After that it returns even if a width
    /// is still zero.
    /// </summary>
    private async Task WaitForLayoutReady()
    {
        int attempts = 0;
        while ((BouncingLabel.Width <= 0 || scrollView_Bouncing.Width <= 0) && attempts < 50)
        {
            await Task.Delay(50);
            attempts++;
        }
    }



    /// <summary>
    /// Each StartScrollingText call captures a new value of this counter. Starting another banner
    /// or leaving the page increments it, and that retires the older timer.
    /// </summary>
    private int bannerTimer; // Only the timer started last keeps running

    /// <summary>
    /// The text moves left 2.5 units every 16 ms, about 150 units per second. For example, a
    /// 400-wide view with a 600-wide label travels 1000 units, about 400 ticks or 6.4 s per pass,
    /// before it jumps back to the right edge.
    /// </summary>
    private async void StartScrollingText()
    {
        double startX = scrollView_Bouncing.Width;
        double endX = -BouncingLabel.Width;
        double speed = 2.5;
        int timer = ++bannerTimer;

        BouncingLabel.TranslationX = startX;


        Device.StartTimer(TimeSpan.FromMilliseconds(16), () =>
            {
                double newX = BouncingLabel.TranslationX;
                newX -= speed;

                // Once the text goes off-screen, reset position
                if (newX <= endX)
                {
                    newX = startX;
                }

                BouncingLabel.TranslationX = newX;
                // Returning false makes Device.StartTimer stop, so only the timer whose captured
                // value still equals bannerTimer keeps moving the label.
                return timer == bannerTimer; // Keep the timer running until another starts or the page is left
            });
    }


    private async void Btn_RainfallMap_Clicked(object sender, EventArgs e)
	{
		// Copies the flood map's centre and zoom before showing the rainfall map, so switching
		// views keeps the same area in sight.
		RainfallForecast_MapLayer.Center = FloodForecast_MapLayer.Center;
		RainfallForecast_MapLayer.ZoomPanBehavior.ZoomLevel = FloodForecast_MapLayer.ZoomPanBehavior.ZoomLevel;

		await Task.Delay(100);

		Forecast_map.IsVisible = false;
		Rainfall_Forecast_map.IsVisible = true;
		Btn_RainfallMap.IsVisible = false;
		Btn_FloodMap.IsVisible = true;
		lbl_RainFloodMapTitle.Text = "Rainfall Map ";
		// The title colour matches the fill of the rainfall region sublayer.
		border_RainFloodMapTitle.BackgroundColor = Color.FromRgba(209, 225, 0, 90);
	}

	private async void Btn_FloodMap_Clicked(object sender, EventArgs e)
	{
		// The same view hand-off as the rainfall button, but in the other direction.
		FloodForecast_MapLayer.Center = RainfallForecast_MapLayer.Center;
		FloodForecast_MapLayer.ZoomPanBehavior.ZoomLevel = RainfallForecast_MapLayer.ZoomPanBehavior.ZoomLevel;
		await Task.Delay(100);
		Forecast_map.IsVisible = true;
		Rainfall_Forecast_map.IsVisible = false;
		Btn_FloodMap.IsVisible = false;
		Btn_RainfallMap.IsVisible = true;
		lbl_RainFloodMapTitle.Text = "Flood Map ";
		border_RainFloodMapTitle.BackgroundColor = Color.FromRgba(62, 205, 244, 90);
	}

	/// <summary>
	/// Reruns the station alert check on demand. Map input and the radar button are blocked until
	/// it finishes, so two checks cannot overlap.
	/// </summary>
	private async void Btn_radar_Clicked(object sender, EventArgs e)
	{
		await MainThread.InvokeOnMainThreadAsync(async () =>
		{
			ProgressBar_Flood.Opacity = 0;
			ProgressBar_Flood.IsVisible = true;
			await ProgressBar_Flood.FadeTo(1, 1000, Easing.CubicInOut);
		});

		// Old results and messages are cleared first, so a rerun does not show stale alerts while
		// it is running.
		ListOfRainfall_Flood_Volumes.Clear();
		ListOfRainfall_Plain_Volumes.Clear();
		border_warning.IsVisible = false;
		Grid_FloodAlerts.IsVisible = false;

		Btn_radar.IsEnabled = false;
		BouncingLabel.Opacity = 0;
		proneAreasMapContainer.InputTransparent = true;
		await AddFloodWarningAreas();
		await Task.Delay(100);

		await MainThread.InvokeOnMainThreadAsync(async () =>
		{
			await ProgressBar_Flood.FadeTo(0, 1000, Easing.CubicOut);
			ProgressBar_Flood.IsVisible = false;
			Btn_radar.IsEnabled = true;
			proneAreasMapContainer.InputTransparent = false;
			BouncingLabel.Opacity = 1;
			StartScrollingText();
		});
	}


	/// <summary>
	/// Fills WeatherList with every forecast entry and reads the rain of the entry at index
	/// interval. The volume is reset to 0 first, so an entry with no rain counts as dry. Errors are
	/// rethrown so that AddFloodWarningAreas can report them.
	/// </summary>
	public async Task GetRainfallData(double latitude, double longitude)
	{
		WeatherList.Clear();
		rainfall_flood_volume = 0;
		try
		{
			Root WeatherData = await ApiServices.GetWeather(latitude, longitude);

			foreach (var i in WeatherData.list)
			{
				WeatherList.Add(i);
			}

			if (WeatherData.list[interval].rain != null)
			{
				rainfall_flood_volume = WeatherData.list[interval].rain.rain1;
			}
		}
		catch (Exception ex)
		{
			Debug.WriteLine($"An error occurred: {ex.Message}");
			throw;
		}
	}

	/// <summary>
	/// For each station it fetches rainfall and adds a rainfall marker above 1 mm. It adds a flood
	/// marker when the volume also exceeds the station's threshold plus 2. For example, with a
	/// threshold of 10, a volume of 12.5 gives only a rainfall marker, while 13 gives both.
	/// </summary>
	public async Task AddFloodWarningAreas()
	{
		MarkerCollection.Clear();
		MarkerCollection_Rainfall.Clear();
		LblFloodAreas.Text = "";
		ListOfRainfall_Flood_Volumes.Clear();


		try
		{
			foreach (string ID in StationsCoordinateData.ListOfCoordinates)
			{
				var splitedID = ID.Split(',');
				// These values go into shared page fields that GetRainfallData and the markers
				// read. That is why each station is fetched and handled one at a time before
				// moving to the next.
				latitude = Convert.ToDouble(splitedID[1]);
				longitude = Convert.ToDouble(splitedID[2]);
				threshold = Convert.ToDouble(splitedID[3]);
				place = Convert.ToString(splitedID[4]);

				await MainThread.InvokeOnMainThreadAsync(async () =>
				{
					await GetRainfallData(latitude, longitude);
				});

				if (rainfall_flood_volume > 1) //rainfall event active
				{
					var rainfallMarker = new CustomMarker
					{
						Name = place,
						Latitude = latitude,
						Longitude = longitude,
						RainVolume = rainfall_flood_volume.ToString() + " mm"
					};

					await MainThread.InvokeOnMainThreadAsync(() =>
					{
						MarkerCollection_Rainfall.Add(rainfallMarker);
					});


                    if (rainfall_flood_volume > threshold + 2) //flood event active
                    {
                        var floodMarker = new CustomMarker
                        {
                            Name = place,
                            Latitude = latitude,
                            Longitude = longitude,
                            RainVolume = rainfall_flood_volume.ToString() + " mm"
                        };

                        await MainThread.InvokeOnMainThreadAsync(async () =>
                        {
                            MarkerCollection.Add(floodMarker);
                            ListOfRainfall_Flood_Volumes.Add(rainfall_flood_volume);
                        });
                    }


                }

				// Any exception stops the loop and jumps to the catch block. Markers already added
				// for earlier stations stay on the map.
				await Task.Delay(10);
			}

			int flood_Alerts = ListOfRainfall_Flood_Volumes.Count;


			await MainThread.InvokeOnMainThreadAsync(() =>
			{
				if (flood_Alerts > 0)
				{
					lbl_FloodAlerts.Text = flood_Alerts == 1 ? $"Flood Alert: " : $"Flood Alerts: ";
					LblFloodAreas.Text = $"\"{flood_Alerts}\" Potential Active Warning{(flood_Alerts > 1 ? "s" : "")}!";
					Grid_FloodAlerts.IsVisible = true;
				}
				else
				{
					string message;
					if (interval != 0)
					{					
						// interval counts three-hour steps in this message; for example, interval
						// 2 gives "WITHIN THE NEXT 6 HOURS".
						message = $"NO EXISTING FLOOD ALERT\nWITHIN THE NEXT {interval * 3} HOURS";
					}
					else 
					{
						message = "NO IMMEDIATE EXISTING\nFLOOD ALERT";
					}
					lbl_warning.Text = message;
					border_warning.IsVisible = true;
				}
			});
		}
		catch (Exception ex)
		{
			Debug.WriteLine($"An error occurred: {ex.Message}");
			await MainThread.InvokeOnMainThreadAsync(() =>
			{
				lbl_warning.Text = "FLOOD ALERTS COULD NOT\nBE CHECKED";
				border_warning.IsVisible = true;
			});
		}
	}


    private void Btn_Warning_Clicked(object sender, EventArgs e)
	{
		border_warning.IsVisible = false;
	}


	public async Task AddDsmFloodProneAreasSublayerAsync()
	{
		// The three hazard levels are drawn green, yellow and red. They are added in order 1, 2,
		// 3, which brings the prone layer to the count of 4 that the render wait expects.
		MapShapeSublayer DsmFloodProneAreas_level1Sublayer = new MapShapeSublayer
		{
			ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.level1.shp"),
			ShapeFill = Color.FromRgb(72, 239, 6),
			ShapeStroke = Color.FromRgb(72, 239, 6),
			ShapeStrokeThickness = 0.1,
		};

		MapShapeSublayer DsmFloodProneAreas_level2Sublayer = new MapShapeSublayer
		{
			ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.level2.shp"),
			ShapeFill = Colors.Yellow,
			ShapeStroke = Colors.Yellow,
			ShapeStrokeThickness = 0.1,
		};
		MapShapeSublayer DsmFloodProneAreas_level3Sublayer = new MapShapeSublayer
		{
			ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.level3.shp"),
			ShapeFill = Colors.Red,
			ShapeStroke = Colors.Red,
			ShapeStrokeThickness = 0.1,
		};

		// Update the UI on the main thread
		await MainThread.InvokeOnMainThreadAsync(() =>
		{
			FloodProneAreas_MapLayer.Sublayers.Add(DsmFloodProneAreas_level1Sublayer);
			FloodProneAreas_MapLayer.Sublayers.Add(DsmFloodProneAreas_level2Sublayer);
			FloodProneAreas_MapLayer.Sublayers.Add(DsmFloodProneAreas_level3Sublayer);
		});
		// The short pause gives the map time to take the new sublayers before the count polling
		// begins.
		await Task.Delay(150);
	}

	/// <summary>
	/// Creates one region outline per map so that each layer gets its own sublayer object and its
	/// own fill colour. The forecast and rainfall fills match the title colours the map buttons
	/// set.
	/// </summary>
	public async Task AddDsmRegionSublayerAsync()
	{

		MapShapeSublayer DsmRegionSublayer_prone = new MapShapeSublayer
		{
			ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.Dar_es_Salaam2.shp"),
			ShapeFill = Color.FromRgba(49, 176, 110, 100),
			ShapeStroke = Colors.Black,
			ShapeStrokeThickness = 1,
		};
		MapShapeSublayer DsmRegionSublayer_flood = new MapShapeSublayer
		{
			ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.Dar_es_Salaam2.shp"),
			ShapeFill = Color.FromRgba(62, 205, 244, 90),
			ShapeStroke = Colors.Black,
			ShapeStrokeThickness = 1,
		};
		MapShapeSublayer DsmRegionSublayer_rainfall = new MapShapeSublayer
		{
			ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.Dar_es_Salaam2.shp"),
			ShapeFill = Color.FromRgba(209, 225, 0, 90),
			ShapeStroke = Colors.Black,
			ShapeStrokeThickness = 1,
		};

		// Update the UI on the main thread
		await MainThread.InvokeOnMainThreadAsync(() =>
		{
			// maptype decides which layers get the outline. Only "prone+forecast" gives all three
			// layers the counts that WaitForSublayersToRenderAsync waits for.
			if(maptype == "prone+forecast") 
			{
				FloodProneAreas_MapLayer.Sublayers.Add(DsmRegionSublayer_prone);
				FloodForecast_MapLayer.Sublayers.Add(DsmRegionSublayer_flood);
				RainfallForecast_MapLayer.Sublayers.Add(DsmRegionSublayer_rainfall);
			}
			if (maptype == "prone")
			{
				FloodProneAreas_MapLayer.Sublayers.Add(DsmRegionSublayer_prone);
			}
			if (maptype == "forecast")
			{
				FloodForecast_MapLayer.Sublayers.Add(DsmRegionSublayer_flood);
				RainfallForecast_MapLayer.Sublayers.Add(DsmRegionSublayer_rainfall);
			}
		});
		await Task.Delay(150);
	}


}
