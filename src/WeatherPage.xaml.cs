/*
 * Drives the main weather screen: it picks coordinates from one of two fixed places or the
 * device's location, fetches a forecast through ApiServices by coordinates or by a typed city
 * name, and copies entry 0 of the response into the current-conditions labels and entries 1 to 40
 * into the forecast slots. The place field is the shared state: the tap and button handlers set
 * it, GetLocation reads it to fill the latitude and longitude fields, and OnAppearing checks it to
 * decide whether to load anything. Each load path calls ShowTodaysDateAndTime, so the date label
 * shows when data was last requested. Two more handlers cross-fade between the forecast list and
 * an info panel, and two push the flood and drought pages.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Devices.Sensors;
using WeatherApp.Models;
using WeatherApp.Services;

namespace WeatherApp;
public partial class WeatherPage : ContentPage
{
    /// <summary>
    /// Holds every entry of the most recent response and is replaced on each load; the by-location
    /// path empties it before the request, so a failed request leaves it empty, while the by-city
    /// path clears it only after a response arrives.
    /// </summary>
    public List<Models.List> WeatherList;
    /// <summary>
    /// Coordinates for the next by-location request; GetLocation writes them and the handlers pass
    /// them to GetWeatherDataByLocation.
    /// </summary>
    double latitude, longitude;
    /// <summary>
    /// Selects how GetLocation picks coordinates: "DAR" and "DDM" choose the fixed pairs below and
    /// "newPlace" asks the device. Null means nothing has been loaded yet, which OnAppearing relies
    /// on. A city search does not change it.
    /// </summary>
    public string place;
    /// <summary>
    /// Fixed pairs copied unrounded by GetLocation; the labels show them to two decimals, so
    /// -6.157489 appears as -6.16.
    /// </summary>
    double latitudeDAR = -6.82;
    double longitudeDAR = 39.27;
    double latitudeDDM = -6.157489;
    double longitudeDDM = 35.812627;
	/// <summary>
	/// Builds the XAML controls before anything touches them, hides the navigation bar and creates
	/// the list so later Clear and Add calls never meet null; no weather is fetched until
	/// OnAppearing.
	/// </summary>
	public WeatherPage()
	{
		InitializeComponent();
		NavigationPage.SetHasNavigationBar(this, false);
		WeatherList = new List<Models.List>();
        ShowTodaysDateAndTime();
    }


    protected override async void OnAppearing()
    {
        base.OnAppearing();
        if (place != null) //the place or city chosen before the page was left stays shown
        {
            return;
        }
        // Runs on the first appearance only; defaulting to "DAR" makes GetLocation take the fixed
        // branch, so startup makes no Geolocation call.
        place = "DAR";
        await GetLocation();
        await GetWeatherDataByLocation(latitude, longitude);
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true marks the back press as handled, so the page is never popped; the app
        // asks the IAppCloser service to close instead. If the handler, its context or the service
        // is missing, the null-conditional chain does nothing and the press is simply swallowed.
        Handler?.MauiContext?.Services.GetService<IAppCloser>()?.CloseApp();
        return true;
    }

    //false when the user's location could not be found
    public async Task<bool> GetLocation()
    {
        // A place value other than the three checked here skips every branch, keeps the previous
        // coordinates and still returns true.
        if (place == "DAR")
        {
            latitude = latitudeDAR;
            longitude = longitudeDAR;
        }
        else if(place == "DDM")
        {
            latitude = latitudeDDM;
            longitude = longitudeDDM;
        }
        else if(place == "newPlace")
        {
            // Any exception from the location API, such as a permission or disabled-service error,
            // goes to the catch below, which shows an alert and returns false without touching the
            // labels.
            try
            {
                // The parameterless call uses the default request; a null result falls through to
                // a second attempt that asks for the best accuracy and waits up to 30 seconds.
                var location = await Geolocation.GetLocationAsync();

                if (location != null)
                {

                    latitude = location.Latitude;
                    longitude = location.Longitude;

                    latitude = Math.Round(Convert.ToDouble(latitude), 6);
                    longitude = Math.Round(Convert.ToDouble(longitude), 6);
                }
                else
                {
                    location = await Geolocation.GetLocationAsync(new GeolocationRequest
                    {
                        DesiredAccuracy = GeolocationAccuracy.Best,
                        Timeout = TimeSpan.FromSeconds(30)
                    });

                    if(location != null)
                    {
                        latitude = location.Latitude;
                        longitude = location.Longitude;

                        latitude = Math.Round(Convert.ToDouble(latitude), 6);
                        longitude = Math.Round(Convert.ToDouble(longitude), 6);
                    }
                    else
                    {
                        // Both attempts returned null: the labels show NIL and false tells
                        // MyLocationButton_Clicked not to request weather, while latitude and
                        // longitude keep their earlier values.
                        LblLatLocation.Text = "NIL";
                        LblLonLocation.Text = "NIL";
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                await DisplayAlert("My location", "Your location could not be found.", "OK");
                return false;
            }
        }

       

        // Reached by the fixed places, an unrecognized place and a successful device fix; the
        // labels round to two decimals in the current culture, so -6.792354 shows as -6.79.
        LblLatLocation.Text = "Lat: " + Math.Round(latitude, 2).ToString();
        LblLonLocation.Text = "Lon: " + Math.Round(longitude, 2).ToString();
        return true;
    }

    /// <summary>
    /// The parameters shadow the fields of the same name, so the request below uses the values
    /// passed in even though the GetLocation call inside may rewrite the fields.
    /// </summary>
    public async Task GetWeatherDataByLocation(double latitude, double longitude)
	{

        WeatherList.Clear();

        this.ShowTodaysDateAndTime();
        // GetLocation runs again with the current place; for "newPlace" it queries the device a
        // second time and refreshes the fields and labels, and its result is not checked, so the
        // request goes ahead either way.
        await this.GetLocation();

        // Everything after the request sits in this try: a failed request, a null member in the
        // response or a list shorter than 41 entries throws into the single catch. Labels assigned
        // before the throwing line keep their new values, so the page can mix new and old data.
        try
		{

			Root weatherObj = await ApiServices.GetWeather(latitude, longitude);

			foreach (var item in weatherObj.list)
			{
                WeatherList.Add(item);
			}

			// Entry 0 feeds the current-conditions block, and only the first weather element of
			// any entry is read.
			LblCity.Text = weatherObj.city.name;
			LblWeatherDescription.Text = weatherObj.list[0].weather[0].description;
			ImgWeatherIcon.Source = weatherObj.list[0].weather[0].customIcon;
			LblSunrise.Text = weatherObj.city.sunriseTime;
			LblSunset.Text = weatherObj.city.sunsetTime;

            // rain is null when the entry has no rain block; the label is blanked so an earlier
            // place's rainfall does not linger.
            if(weatherObj.list[0].rain != null)
            {
                LblRainfall.Text = "Rain: " + weatherObj.list[0].rain.rain1.ToString() + "mm";
            }
            else
            {
                LblRainfall.Text = "";
            }
			
			// Each value is formatted with ToString in the current culture and given a fixed unit
			// suffix.
			LblHumidity.Text = weatherObj.list[0].main.humidity.ToString() + " %";
			LblTemperature.Text = weatherObj.list[0].main.temperature.ToString() + " °C";
			LblWind.Text = weatherObj.list[0].wind.speed.ToString() + " m/s";
			LblMinimumTemp.Text = weatherObj.list[0].main.minimum_temperature.ToString() + " °C";
			LblFeelsLike.Text = weatherObj.list[0].main.feelslike.ToString() + " °C";
			LblMaximumTemp.Text = weatherObj.list[0].main.maximum_temperature.ToString() + " °C";
			LblPressure.Text = weatherObj.list[0].main.grnd_level.ToString() + " kPa";
			LblVisibility.Text = weatherObj.list[0].visibility1.ToString() + " Km";

			// Forecast data

			f_image1.Source = weatherObj.list[1].weather[0].customIcon;
			// Slot n takes list entry n, from 1 to 40, so the response must hold at least 41
			// entries and the controls f_image1 to f_time40 must all exist; changing the slot
			// count means editing this block and the matching one in GetWeatherDataByCity.
			f_temp1.Text = weatherObj.list[1].main.temperature.ToString();
			f_time1.Text = weatherObj.list[1].dateTime.ToString();

			f_image2.Source = weatherObj.list[2].weather[0].customIcon;
			f_temp2.Text = weatherObj.list[2].main.temperature.ToString();
			f_time2.Text = weatherObj.list[2].dateTime.ToString();

			f_image3.Source = weatherObj.list[3].weather[0].customIcon;
			f_temp3.Text = weatherObj.list[3].main.temperature.ToString();
			f_time3.Text = weatherObj.list[3].dateTime.ToString();

			f_image4.Source = weatherObj.list[4].weather[0].customIcon;
			f_temp4.Text = weatherObj.list[4].main.temperature.ToString();
			f_time4.Text = weatherObj.list[4].dateTime.ToString();

			f_image5.Source = weatherObj.list[5].weather[0].customIcon;
			f_temp5.Text = weatherObj.list[5].main.temperature.ToString();
			f_time5.Text = weatherObj.list[5].dateTime.ToString();

			f_image6.Source = weatherObj.list[6].weather[0].customIcon;
			f_temp6.Text = weatherObj.list[6].main.temperature.ToString();
			f_time6.Text = weatherObj.list[6].dateTime.ToString();

			f_image7.Source = weatherObj.list[7].weather[0].customIcon;
			f_temp7.Text = weatherObj.list[7].main.temperature.ToString();
			f_time7.Text = weatherObj.list[7].dateTime.ToString();

			f_image8.Source = weatherObj.list[8].weather[0].customIcon;
			f_temp8.Text = weatherObj.list[8].main.temperature.ToString();
			f_time8.Text = weatherObj.list[8].dateTime.ToString();

			f_image9.Source = weatherObj.list[9].weather[0].customIcon;
			f_temp9.Text = weatherObj.list[9].main.temperature.ToString();
			f_time9.Text = weatherObj.list[9].dateTime.ToString();

			f_image10.Source = weatherObj.list[10].weather[0].customIcon;
			f_temp10.Text = weatherObj.list[10].main.temperature.ToString();
			f_time10.Text = weatherObj.list[10].dateTime.ToString();

			f_image11.Source = weatherObj.list[11].weather[0].customIcon;
			f_temp11.Text = weatherObj.list[11].main.temperature.ToString();
			f_time11.Text = weatherObj.list[11].dateTime.ToString();

			f_image12.Source = weatherObj.list[12].weather[0].customIcon;
			f_temp12.Text = weatherObj.list[12].main.temperature.ToString();
			f_time12.Text = weatherObj.list[12].dateTime.ToString();

			f_image13.Source = weatherObj.list[13].weather[0].customIcon;
			f_temp13.Text = weatherObj.list[13].main.temperature.ToString();
			f_time13.Text = weatherObj.list[13].dateTime.ToString();

			f_image14.Source = weatherObj.list[14].weather[0].customIcon;
			f_temp14.Text = weatherObj.list[14].main.temperature.ToString();
			f_time14.Text = weatherObj.list[14].dateTime.ToString();

			f_image15.Source = weatherObj.list[15].weather[0].customIcon;
			f_temp15.Text = weatherObj.list[15].main.temperature.ToString();
			f_time15.Text = weatherObj.list[15].dateTime.ToString();

			f_image16.Source = weatherObj.list[16].weather[0].customIcon;
			f_temp16.Text = weatherObj.list[16].main.temperature.ToString();
			f_time16.Text = weatherObj.list[16].dateTime.ToString();

			f_image17.Source = weatherObj.list[17].weather[0].customIcon;
			f_temp17.Text = weatherObj.list[17].main.temperature.ToString();
			f_time17.Text = weatherObj.list[17].dateTime.ToString();

			f_image18.Source = weatherObj.list[18].weather[0].customIcon;
			f_temp18.Text = weatherObj.list[18].main.temperature.ToString();
			f_time18.Text = weatherObj.list[18].dateTime.ToString();

			f_image19.Source = weatherObj.list[19].weather[0].customIcon;
			f_temp19.Text = weatherObj.list[19].main.temperature.ToString();
			f_time19.Text = weatherObj.list[19].dateTime.ToString();

			f_image20.Source = weatherObj.list[20].weather[0].customIcon;
			f_temp20.Text = weatherObj.list[20].main.temperature.ToString();
			f_time20.Text = weatherObj.list[20].dateTime.ToString();

			f_image21.Source = weatherObj.list[21].weather[0].customIcon;
			f_temp21.Text = weatherObj.list[21].main.temperature.ToString();
			f_time21.Text = weatherObj.list[21].dateTime.ToString();

			f_image22.Source = weatherObj.list[22].weather[0].customIcon;
			f_temp22.Text = weatherObj.list[22].main.temperature.ToString();
			f_time22.Text = weatherObj.list[22].dateTime.ToString();

			f_image23.Source = weatherObj.list[23].weather[0].customIcon;
			f_temp23.Text = weatherObj.list[23].main.temperature.ToString();
			f_time23.Text = weatherObj.list[23].dateTime.ToString();

			f_image24.Source = weatherObj.list[24].weather[0].customIcon;
			f_temp24.Text = weatherObj.list[24].main.temperature.ToString();
			f_time24.Text = weatherObj.list[24].dateTime.ToString();

			f_image25.Source = weatherObj.list[25].weather[0].customIcon;
			f_temp25.Text = weatherObj.list[25].main.temperature.ToString();
			f_time25.Text = weatherObj.list[25].dateTime.ToString();

			f_image26.Source = weatherObj.list[26].weather[0].customIcon;
			f_temp26.Text = weatherObj.list[26].main.temperature.ToString();
			f_time26.Text = weatherObj.list[26].dateTime.ToString();

			f_image27.Source = weatherObj.list[27].weather[0].customIcon;
			f_temp27.Text = weatherObj.list[27].main.temperature.ToString();
			f_time27.Text = weatherObj.list[27].dateTime.ToString();

			f_image28.Source = weatherObj.list[28].weather[0].customIcon;
			f_temp28.Text = weatherObj.list[28].main.temperature.ToString();
			f_time28.Text = weatherObj.list[28].dateTime.ToString();

			f_image29.Source = weatherObj.list[29].weather[0].customIcon;
			f_temp29.Text = weatherObj.list[29].main.temperature.ToString();
			f_time29.Text = weatherObj.list[29].dateTime.ToString();

			f_image30.Source = weatherObj.list[30].weather[0].customIcon;
			f_temp30.Text = weatherObj.list[30].main.temperature.ToString();
			f_time30.Text = weatherObj.list[30].dateTime.ToString();

			f_image31.Source = weatherObj.list[31].weather[0].customIcon;
			f_temp31.Text = weatherObj.list[31].main.temperature.ToString();
			f_time31.Text = weatherObj.list[31].dateTime.ToString();

			f_image32.Source = weatherObj.list[32].weather[0].customIcon;
			f_temp32.Text = weatherObj.list[32].main.temperature.ToString();
			f_time32.Text = weatherObj.list[32].dateTime.ToString();

			f_image33.Source = weatherObj.list[33].weather[0].customIcon;
			f_temp33.Text = weatherObj.list[33].main.temperature.ToString();
			f_time33.Text = weatherObj.list[33].dateTime.ToString();

			f_image34.Source = weatherObj.list[34].weather[0].customIcon;
			f_temp34.Text = weatherObj.list[34].main.temperature.ToString();
			f_time34.Text = weatherObj.list[34].dateTime.ToString();

			f_image35.Source = weatherObj.list[35].weather[0].customIcon;
			f_temp35.Text = weatherObj.list[35].main.temperature.ToString();
			f_time35.Text = weatherObj.list[35].dateTime.ToString();


			f_image36.Source = weatherObj.list[36].weather[0].customIcon;
			f_temp36.Text = weatherObj.list[36].main.temperature.ToString();
			f_time36.Text = weatherObj.list[36].dateTime.ToString();

			f_image37.Source = weatherObj.list[37].weather[0].customIcon;
			f_temp37.Text = weatherObj.list[37].main.temperature.ToString();
			f_time37.Text = weatherObj.list[37].dateTime.ToString();

			f_image38.Source = weatherObj.list[38].weather[0].customIcon;
			f_temp38.Text = weatherObj.list[38].main.temperature.ToString();
			f_time38.Text = weatherObj.list[38].dateTime.ToString();

			f_image39.Source = weatherObj.list[39].weather[0].customIcon;
			f_temp39.Text = weatherObj.list[39].main.temperature.ToString();
			f_time39.Text = weatherObj.list[39].dateTime.ToString();

			// Entry 40 is the highest index read; any entries after it are stored in WeatherList
			// but never shown.
			f_image40.Source = weatherObj.list[40].weather[0].customIcon;
			f_temp40.Text = weatherObj.list[40].main.temperature.ToString();
			f_time40.Text = weatherObj.list[40].dateTime.ToString();
		}
        catch (Exception)
        {
            // Covers any exception in the try, from the request or from reading the response,
            // without saying which.
            await DisplayAlert("Weather", "The weather could not be loaded.", "OK");
        }

    }

    /// <summary>
    /// Unlike the by-location path it does not consult place or GetLocation, and it sets the
    /// coordinate labels from the response instead.
    /// </summary>
    public async Task GetWeatherDataByCity(string city)
    {

        this.ShowTodaysDateAndTime();


        // Lowercasing happens before the try, so a null city throws out to the caller; the
        // lowercased text is what the request receives for every city except the one rewritten
        // below.
        city = city.ToLower();

        // Both accepted spellings map to one query: "Dar Es Salaam" lowercases to "dar es salaam"
        // and is sent as "Dar es Salaam, TZ", while "Arusha" is sent as "arusha".
        if (city == "dar es salaam" || city == "dar es salaam, tz" ) 
        { 
            city = "Dar es Salaam, TZ"; 
        }

        try
        { 

        Root weatherObj = await ApiServices.GetWeatherByCity(city.ToString());

            // Clearing only after the request succeeds keeps the previous list on a failed search;
            // a null list in the response would throw here after the Clear and leave it empty.
            WeatherList.Clear();
            foreach (var item in weatherObj.list)
            {
                WeatherList.Add(item);
            }

            LblCity.Text = weatherObj.city.name.ToString();
            LblWeatherDescription.Text = weatherObj.list[0].weather[0].description;
            ImgWeatherIcon.Source = weatherObj.list[0].weather[0].customIcon;
            LblSunrise.Text = weatherObj.city.sunriseTime;
            LblSunset.Text = weatherObj.city.sunsetTime;
            // Coordinates come from the response's city record, not from the latitude and
            // longitude fields, which keep what the last by-location load set; place is unchanged,
            // so returning to the page does not reload.
            LblLatLocation.Text = "Lat: " + Math.Round(weatherObj.city.coord.lat, 2).ToString();
            LblLonLocation.Text = "Lon: " + Math.Round(weatherObj.city.coord.lon, 2).ToString();

            if (weatherObj.list[0].rain != null)
            {
                LblRainfall.Text = "Rain: " + weatherObj.list[0].rain.rain1.ToString() + "mm";
            }
            else
            {
                LblRainfall.Text = "";
            }

            LblHumidity.Text = weatherObj.list[0].main.humidity.ToString() + " %";
            LblTemperature.Text = weatherObj.list[0].main.temperature.ToString() + " °C";
            LblWind.Text = weatherObj.list[0].wind.speed.ToString() + " m/s";
            LblMinimumTemp.Text = weatherObj.list[0].main.minimum_temperature.ToString() + " °C";
            LblFeelsLike.Text = weatherObj.list[0].main.feelslike.ToString() + " °C";
            LblMaximumTemp.Text = weatherObj.list[0].main.maximum_temperature.ToString() + " °C";
            LblPressure.Text = weatherObj.list[0].main.grnd_level.ToString() + " kPa";
            LblVisibility.Text = weatherObj.list[0].visibility1.ToString() + " Km";

            // Forecast data

            f_image1.Source = weatherObj.list[1].weather[0].customIcon;
            // Same 41-entry requirement and slot mapping as in GetWeatherDataByLocation.
            f_temp1.Text = weatherObj.list[1].main.temperature.ToString();
            f_time1.Text = weatherObj.list[1].dateTime.ToString();

            f_image2.Source = weatherObj.list[2].weather[0].customIcon;
            f_temp2.Text = weatherObj.list[2].main.temperature.ToString();
            f_time2.Text = weatherObj.list[2].dateTime.ToString();

            f_image3.Source = weatherObj.list[3].weather[0].customIcon;
            f_temp3.Text = weatherObj.list[3].main.temperature.ToString();
            f_time3.Text = weatherObj.list[3].dateTime.ToString();

            f_image4.Source = weatherObj.list[4].weather[0].customIcon;
            f_temp4.Text = weatherObj.list[4].main.temperature.ToString();
            f_time4.Text = weatherObj.list[4].dateTime.ToString();

            f_image5.Source = weatherObj.list[5].weather[0].customIcon;
            f_temp5.Text = weatherObj.list[5].main.temperature.ToString();
            f_time5.Text = weatherObj.list[5].dateTime.ToString();

            f_image6.Source = weatherObj.list[6].weather[0].customIcon;
            f_temp6.Text = weatherObj.list[6].main.temperature.ToString();
            f_time6.Text = weatherObj.list[6].dateTime.ToString();

            f_image7.Source = weatherObj.list[7].weather[0].customIcon;
            f_temp7.Text = weatherObj.list[7].main.temperature.ToString();
            f_time7.Text = weatherObj.list[7].dateTime.ToString();

            f_image8.Source = weatherObj.list[8].weather[0].customIcon;
            f_temp8.Text = weatherObj.list[8].main.temperature.ToString();
            f_time8.Text = weatherObj.list[8].dateTime.ToString();

            f_image9.Source = weatherObj.list[9].weather[0].customIcon;
            f_temp9.Text = weatherObj.list[9].main.temperature.ToString();
            f_time9.Text = weatherObj.list[9].dateTime.ToString();

            f_image10.Source = weatherObj.list[10].weather[0].customIcon;
            f_temp10.Text = weatherObj.list[10].main.temperature.ToString();
            f_time10.Text = weatherObj.list[10].dateTime.ToString();

            f_image11.Source = weatherObj.list[11].weather[0].customIcon;
            f_temp11.Text = weatherObj.list[11].main.temperature.ToString();
            f_time11.Text = weatherObj.list[11].dateTime.ToString();

            f_image12.Source = weatherObj.list[12].weather[0].customIcon;
            f_temp12.Text = weatherObj.list[12].main.temperature.ToString();
            f_time12.Text = weatherObj.list[12].dateTime.ToString();

            f_image13.Source = weatherObj.list[13].weather[0].customIcon;
            f_temp13.Text = weatherObj.list[13].main.temperature.ToString();
            f_time13.Text = weatherObj.list[13].dateTime.ToString();

            f_image14.Source = weatherObj.list[14].weather[0].customIcon;
            f_temp14.Text = weatherObj.list[14].main.temperature.ToString();
            f_time14.Text = weatherObj.list[14].dateTime.ToString();

            f_image15.Source = weatherObj.list[15].weather[0].customIcon;
            f_temp15.Text = weatherObj.list[15].main.temperature.ToString();
            f_time15.Text = weatherObj.list[15].dateTime.ToString();

            f_image16.Source = weatherObj.list[16].weather[0].customIcon;
            f_temp16.Text = weatherObj.list[16].main.temperature.ToString();
            f_time16.Text = weatherObj.list[16].dateTime.ToString();

            f_image17.Source = weatherObj.list[17].weather[0].customIcon;
            f_temp17.Text = weatherObj.list[17].main.temperature.ToString();
            f_time17.Text = weatherObj.list[17].dateTime.ToString();

            f_image18.Source = weatherObj.list[18].weather[0].customIcon;
            f_temp18.Text = weatherObj.list[18].main.temperature.ToString();
            f_time18.Text = weatherObj.list[18].dateTime.ToString();

            f_image19.Source = weatherObj.list[19].weather[0].customIcon;
            f_temp19.Text = weatherObj.list[19].main.temperature.ToString();
            f_time19.Text = weatherObj.list[19].dateTime.ToString();

            f_image20.Source = weatherObj.list[20].weather[0].customIcon;
            f_temp20.Text = weatherObj.list[20].main.temperature.ToString();
            f_time20.Text = weatherObj.list[20].dateTime.ToString();

            f_image21.Source = weatherObj.list[21].weather[0].customIcon;
            f_temp21.Text = weatherObj.list[21].main.temperature.ToString();
            f_time21.Text = weatherObj.list[21].dateTime.ToString();

            f_image22.Source = weatherObj.list[22].weather[0].customIcon;
            f_temp22.Text = weatherObj.list[22].main.temperature.ToString();
            f_time22.Text = weatherObj.list[22].dateTime.ToString();

            f_image23.Source = weatherObj.list[23].weather[0].customIcon;
            f_temp23.Text = weatherObj.list[23].main.temperature.ToString();
            f_time23.Text = weatherObj.list[23].dateTime.ToString();

            f_image24.Source = weatherObj.list[24].weather[0].customIcon;
            f_temp24.Text = weatherObj.list[24].main.temperature.ToString();
            f_time24.Text = weatherObj.list[24].dateTime.ToString();

            f_image25.Source = weatherObj.list[25].weather[0].customIcon;
            f_temp25.Text = weatherObj.list[25].main.temperature.ToString();
            f_time25.Text = weatherObj.list[25].dateTime.ToString();

            f_image26.Source = weatherObj.list[26].weather[0].customIcon;
            f_temp26.Text = weatherObj.list[26].main.temperature.ToString();
            f_time26.Text = weatherObj.list[26].dateTime.ToString();

            f_image27.Source = weatherObj.list[27].weather[0].customIcon;
            f_temp27.Text = weatherObj.list[27].main.temperature.ToString();
            f_time27.Text = weatherObj.list[27].dateTime.ToString();

            f_image28.Source = weatherObj.list[28].weather[0].customIcon;
            f_temp28.Text = weatherObj.list[28].main.temperature.ToString();
            f_time28.Text = weatherObj.list[28].dateTime.ToString();

            f_image29.Source = weatherObj.list[29].weather[0].customIcon;
            f_temp29.Text = weatherObj.list[29].main.temperature.ToString();
            f_time29.Text = weatherObj.list[29].dateTime.ToString();

            f_image30.Source = weatherObj.list[30].weather[0].customIcon;
            f_temp30.Text = weatherObj.list[30].main.temperature.ToString();
            f_time30.Text = weatherObj.list[30].dateTime.ToString();

            f_image31.Source = weatherObj.list[31].weather[0].customIcon;
            f_temp31.Text = weatherObj.list[31].main.temperature.ToString();
            f_time31.Text = weatherObj.list[31].dateTime.ToString();

            f_image32.Source = weatherObj.list[32].weather[0].customIcon;
            f_temp32.Text = weatherObj.list[32].main.temperature.ToString();
            f_time32.Text = weatherObj.list[32].dateTime.ToString();

            f_image33.Source = weatherObj.list[33].weather[0].customIcon;
            f_temp33.Text = weatherObj.list[33].main.temperature.ToString();
            f_time33.Text = weatherObj.list[33].dateTime.ToString();

            f_image34.Source = weatherObj.list[34].weather[0].customIcon;
            f_temp34.Text = weatherObj.list[34].main.temperature.ToString();
            f_time34.Text = weatherObj.list[34].dateTime.ToString();

            f_image35.Source = weatherObj.list[35].weather[0].customIcon;
            f_temp35.Text = weatherObj.list[35].main.temperature.ToString();
            f_time35.Text = weatherObj.list[35].dateTime.ToString();


            f_image36.Source = weatherObj.list[36].weather[0].customIcon;
            f_temp36.Text = weatherObj.list[36].main.temperature.ToString();
            f_time36.Text = weatherObj.list[36].dateTime.ToString();

            f_image37.Source = weatherObj.list[37].weather[0].customIcon;
            f_temp37.Text = weatherObj.list[37].main.temperature.ToString();
            f_time37.Text = weatherObj.list[37].dateTime.ToString();

            f_image38.Source = weatherObj.list[38].weather[0].customIcon;
            f_temp38.Text = weatherObj.list[38].main.temperature.ToString();
            f_time38.Text = weatherObj.list[38].dateTime.ToString();

            f_image39.Source = weatherObj.list[39].weather[0].customIcon;
            f_temp39.Text = weatherObj.list[39].main.temperature.ToString();
            f_time39.Text = weatherObj.list[39].dateTime.ToString();

            f_image40.Source = weatherObj.list[40].weather[0].customIcon;
            f_temp40.Text = weatherObj.list[40].main.temperature.ToString();
            f_time40.Text = weatherObj.list[40].dateTime.ToString();
        }
        catch (Exception)
        {
            // Shows the lowercased or rewritten city, so a failed search for "Paris" reports
            // "paris".
            await DisplayAlert("Weather", "The weather of " + city + " could not be loaded.", "OK");
        }
    }

    /// <summary>
    /// GetLocation runs here and again inside GetWeatherDataByLocation; with a fixed place both
    /// runs give the same coordinates, and ShowTodaysDateAndTime is likewise called twice.
    /// </summary>
    private async void TapDarEsSalaam_Tapped(object sender, TappedEventArgs e)
    {
        place = "DAR";
        this.ShowTodaysDateAndTime();
        await GetLocation();
        await GetWeatherDataByLocation(latitude, longitude);
    }

    /// <summary>
    /// Same sequence as the Dar es Salaam tap, using the "DDM" pair.
    /// </summary>
    private async void TapDODOMA_Tapped(object sender, TappedEventArgs e)
    {
        place = "DDM";
        this.ShowTodaysDateAndTime();
        await GetLocation();
        await GetWeatherDataByLocation(latitude, longitude);
    }

    /// <summary>
    /// A device fix is required before any request: the first GetLocation result decides whether to
    /// continue, and GetWeatherDataByLocation then queries the device once more.
    /// </summary>
    private async void MyLocationButton_Clicked(object sender, EventArgs e)
    {
        place = "newPlace";
        this.ShowTodaysDateAndTime();
        if (!await GetLocation()) //the NIL labels or the message stay, and no weather is shown for the earlier place
        {
            return;
        }
        await GetWeatherDataByLocation(latitude, longitude);
    }

    private async void ImageButton_Clicked(object sender, EventArgs e)
    {
        // DisplayPromptAsync returns null on Cancel, so city.Length throws inside the try and the
        // empty catch swallows it along with any exception escaping GetWeatherDataByCity; Cancel
        // therefore does nothing, and maxLength -1 sets no length limit.
        string city = await DisplayPromptAsync("", "", keyboard: null, placeholder: "Search weather by city", maxLength: -1, initialValue: "", accept: "Search", cancel: "Cancel");

        try
        {
            // Empty input skips the search, but whitespace-only input has a length above zero and
            // is still sent.
            if (city.Length > 0)
            {
                await GetWeatherDataByCity(city);
            }
        }
        catch (Exception)
        {
        }
    }

    async void BtnFloodForecast_Clicked(System.Object sender, System.EventArgs e)
    {
        // Pushes a new FloodForecast page per click; when it is popped, OnAppearing runs again and
        // returns early because place is set, so the current data stays.
        await Navigation.PushAsync(new FloodForecast());
    }

    async void BtnDroughtMonitor_Clicked(System.Object sender, System.EventArgs e)
    {
        // Same navigation as the flood button, with a fresh DroughtMonitor page per click.
        await Navigation.PushAsync(new DroughtMonitor());
    }

    /// <summary>
    /// Writes a one-off timestamp, not a running clock, refreshed only when a load path calls it.
    /// The text is the English DayOfWeek name, a comma, the short date, two spaces, the short time
    /// and a trailing space, with date and time in the current culture's formats.
    /// </summary>
    public void ShowTodaysDateAndTime()
    {
        DateTime now = DateTime.Now;

        DateOnly todaysDate = DateOnly.FromDateTime(now);
        TimeOnly Time = TimeOnly.FromDateTime(now);
        string todayDT;
        DayOfWeek dayOfWeek = DateTime.Today.DayOfWeek;

        todayDT = dayOfWeek.ToString() + ", " + todaysDate.ToString() + "  " + Time.ToString() + " ";

        LbltodaysDateAndTime.Text = todayDT;

    }


    /// <summary>
    /// Cross-fades from the forecast list and first heading to the info grid and second heading.
    /// All four views are shown first because a hidden view is not drawn during a fade, and
    /// opacities are preset so the animation starts from a known state even if an earlier one was
    /// left midway.
    /// </summary>
    private async void btn_AppInfo_Clicked(object sender, EventArgs e)
    {

        scrollview_WeatherForecast.IsVisible = true;
        grid_Info.IsVisible = true;
        WeatherForecast_Head1.IsVisible = true;
        WeatherForecast_Head2.IsVisible = true;

        scrollview_WeatherForecast.Opacity = 1;
        grid_Info.Opacity = 0;
        WeatherForecast_Head1.Opacity = 1;
        WeatherForecast_Head2.Opacity = 0;

        // Task.WhenAll runs the four 1500 ms fades together and waits for all of them, so the
        // views that faded out are hidden only after every fade ends and then take no space or
        // taps.
        await Task.WhenAll(scrollview_WeatherForecast.FadeTo(0, 1500), grid_Info.FadeTo(1, 1500),WeatherForecast_Head1.FadeTo(0, 1500), WeatherForecast_Head2.FadeTo(1, 1500));


        scrollview_WeatherForecast.IsVisible = false;
        WeatherForecast_Head1.IsVisible = false;


    }

    /// <summary>
    /// Reverse of btn_AppInfo_Clicked: the info grid and second heading fade out while the forecast
    /// list and first heading fade in, then the faded-out pair is hidden; both handlers must keep
    /// the same four views and pairings for the toggle to stay consistent.
    /// </summary>
    private async void btn_scrollview_info_Okay_Clicked(object sender, EventArgs e)
    {

        grid_Info.IsVisible = true;
        scrollview_WeatherForecast.IsVisible = true;
        WeatherForecast_Head2.IsVisible = true;
        WeatherForecast_Head1.IsVisible = true;

        grid_Info.Opacity = 1;
        scrollview_WeatherForecast.Opacity = 0;
        WeatherForecast_Head2.Opacity = 1;
        WeatherForecast_Head1.Opacity = 0;


        await Task.WhenAll(grid_Info.FadeTo(0, 1500), scrollview_WeatherForecast.FadeTo(1, 1500),WeatherForecast_Head2.FadeTo(0, 1500), WeatherForecast_Head1.FadeTo(1, 1500));

        grid_Info.IsVisible = false;
        WeatherForecast_Head2.IsVisible = false;


    }
}
