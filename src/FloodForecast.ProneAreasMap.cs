/*
 * Builds overlay sublayers from shapefiles embedded in the assembly and attaches them to the map
 * layers that maptype selects. It also resets zoom and center, and handles the prone-areas map's
 * toggles. Each toggle sets a status field to "show" or "hide", clears FloodProneAreas_MapLayer
 * and re-adds the region and prone-areas sublayers. It then adds the optional overlays in a fixed
 * order: wards, districts, roads, ward names, district names. Every AddDsm method adds on the main
 * thread and then pauses 150 ms. With all five optional overlays shown, these pauses add 750 ms to
 * a rebuild. The refresh methods set zoomfactor2 back to its floor, zoomfactor1, which the zoom
 * buttons step from.
 */
using Syncfusion.Maui.Maps;

#nullable disable

namespace WeatherApp;

public partial class FloodForecast : ContentPage
{
    #region MAP LAYERS

    /// <summary>
    /// Builds three district outlines with the same styling, one for each layer it might target.
    /// Only the instances for the layers chosen by maptype are added.
    /// </summary>
    public async Task AddDsmDistrictsSublayerAsync()
    {
        // The fill has zero alpha, so only the magenta boundary lines show over the layers below.
        MapShapeSublayer DsmDistrictsSublayer_prone = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.dsm_districts.shp"),
            ShapeFill = Color.FromRgba(0, 0, 0, 0),
            ShapeStroke = Colors.Magenta,
            ShapeStrokeThickness = 0.7,
        };
        MapShapeSublayer DsmDistrictsSublayer_flood = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.dsm_districts.shp"),
            ShapeFill = Color.FromRgba(0, 0, 0, 0),
            ShapeStroke = Colors.Magenta,
            ShapeStrokeThickness = 0.7,
        };
        MapShapeSublayer DsmDistrictsSublayer_rainfall = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.dsm_districts.shp"),
            ShapeFill = Color.FromRgba(0, 0, 0, 0),
            ShapeStroke = Colors.Magenta,
            ShapeStrokeThickness = 0.7,
        };

        // The add runs through the main thread because the sublayer collections belong to
        // on-screen map layers. Awaiting it keeps each rebuild's sublayers in call order.
        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            // "prone" adds to one layer and "forecast" adds to two. Any other maptype value adds
            // nothing, though the 150 ms pause still happens.
            if (maptype == "prone")
            {
                FloodProneAreas_MapLayer.Sublayers.Add(DsmDistrictsSublayer_prone);
            }

            else if (maptype == "forecast")
            {
                FloodForecast_MapLayer.Sublayers.Add(DsmDistrictsSublayer_flood);
                RainfallForecast_MapLayer.Sublayers.Add(DsmDistrictsSublayer_rainfall);
            }
        });

        // This pause follows every add, so the total wait grows with each optional overlay that is
        // shown.
        await Task.Delay(150);
    }

    /// <summary>
    /// Same pattern as districts, with the ward shapefile and a blue-violet outline 0.7 thick.
    /// </summary>
    public async Task AddDsmWardsSublayerAsync()
    {
        MapShapeSublayer DsmWardsSublayer_prone = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.dsm_wards.shp"),
            ShapeFill = Color.FromRgba(0, 0, 0, 0),
            ShapeStroke = Colors.BlueViolet,
            ShapeStrokeThickness = 0.7,
        };
        MapShapeSublayer DsmWardsSublayer_flood = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.dsm_wards.shp"),
            ShapeFill = Color.FromRgba(0, 0, 0, 0),
            ShapeStroke = Colors.BlueViolet,
            ShapeStrokeThickness = 0.7,
        };
        MapShapeSublayer DsmWardsSublayer_rainfall = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.dsm_wards.shp"),
            ShapeFill = Color.FromRgba(0, 0, 0, 0),
            ShapeStroke = Colors.BlueViolet,
            ShapeStrokeThickness = 0.7,
        };

        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            if (maptype == "prone")
            {
                FloodProneAreas_MapLayer.Sublayers.Add(DsmWardsSublayer_prone);
            }

            else if (maptype == "forecast")
            {
                FloodForecast_MapLayer.Sublayers.Add(DsmWardsSublayer_flood);
                RainfallForecast_MapLayer.Sublayers.Add(DsmWardsSublayer_rainfall);
            }
        });

        await Task.Delay(150);
    }

    /// <summary>
    /// Same pattern for the roads shapefile, drawn in brown and slightly thicker, at 1.
    /// </summary>
    public async Task AddDsmRoadsSublayerAsync()
    {
        MapShapeSublayer DsmRoadsSublayer_prone = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.roads_clip.shp"),
            ShapeFill = Color.FromRgba(0, 0, 0, 0),
            ShapeStroke = Colors.Brown,
            ShapeStrokeThickness = 1,
        };
        MapShapeSublayer DsmRoadsSublayer_flood = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.roads_clip.shp"),
            ShapeFill = Color.FromRgba(0, 0, 0, 0),
            ShapeStroke = Colors.Brown,
            ShapeStrokeThickness = 1,
        };
        MapShapeSublayer DsmRoadsSublayer_rainfall = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.roads_clip.shp"),
            ShapeFill = Color.FromRgba(0, 0, 0, 0),
            ShapeStroke = Colors.Brown,
            ShapeStrokeThickness = 1,
        };

        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            if (maptype == "prone")
            {
                FloodProneAreas_MapLayer.Sublayers.Add(DsmRoadsSublayer_prone);
            }

            else if (maptype == "forecast")
            {
                FloodForecast_MapLayer.Sublayers.Add(DsmRoadsSublayer_flood);
                RainfallForecast_MapLayer.Sublayers.Add(DsmRoadsSublayer_rainfall);
            }
        });
        await Task.Delay(150);
    }

    /// <summary>
    /// Draws district names only. Fill and stroke are transparent, so the shapes themselves are
    /// invisible and just anchor the labels.
    /// </summary>
    public async Task AddDsmDistrictNamesSublayerAsync()
    {
        // A new view model is built on every call and becomes the page's BindingContext. Since
        // ward names are added before district names in each rebuild, the district model is the
        // context left in place when both are shown.
        ViewModel_Districts DsmMapsViewModel_Districts = new ViewModel_Districts();
        BindingContext = DsmMapsViewModel_Districts;

        // Syncfusion matches each shape's NewDist20 attribute to the District property of an item
        // in the data source. Shapes with a match get that item's District text as a bold italic
        // label of size 12.
        MapShapeSublayer DsmDistrictNamesSublayer_prone = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.dsm_districts.shp"),
            ShapeFill = Colors.Transparent,
            ShapeStroke = Colors.Transparent,
            ShapeStrokeThickness = 0.7,
            DataSource = DsmMapsViewModel_Districts.Data_Districts_Names,
            PrimaryValuePath = "District",
            ShapeDataField = "NewDist20",
            ShowDataLabels = true,
            DataLabelSettings = new MapDataLabelSettings()
            {
                DataLabelPath = "District",
                DataLabelStyle = new MapLabelStyle()
                {
                    FontSize = 12,
                    FontAttributes = Microsoft.Maui.Controls.FontAttributes.Bold | Microsoft.Maui.Controls.FontAttributes.Italic,
                    TextColor = Colors.DarkMagenta
                }
            }
        };
        MapShapeSublayer DsmDistrictNamesSublayer_flood = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.dsm_districts.shp"),
            ShapeFill = Colors.Transparent,
            ShapeStroke = Colors.Transparent,
            ShapeStrokeThickness = 0.7,
            DataSource = DsmMapsViewModel_Districts.Data_Districts_Names,
            PrimaryValuePath = "District",
            ShapeDataField = "NewDist20",
            ShowDataLabels = true,
            DataLabelSettings = new MapDataLabelSettings()
            {
                DataLabelPath = "District",
                DataLabelStyle = new MapLabelStyle()
                {
                    FontSize = 12,
                    FontAttributes = Microsoft.Maui.Controls.FontAttributes.Bold | Microsoft.Maui.Controls.FontAttributes.Italic,
                    TextColor = Colors.DarkMagenta
                }
            }
        };
        MapShapeSublayer DsmDistrictNamesSublayer_rainfall = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.dsm_districts.shp"),
            ShapeFill = Colors.Transparent,
            ShapeStroke = Colors.Transparent,
            ShapeStrokeThickness = 0.7,
            DataSource = DsmMapsViewModel_Districts.Data_Districts_Names,
            PrimaryValuePath = "District",
            ShapeDataField = "NewDist20",
            ShowDataLabels = true,
            DataLabelSettings = new MapDataLabelSettings()
            {
                DataLabelPath = "District",
                DataLabelStyle = new MapLabelStyle()
                {
                    FontSize = 12,
                    FontAttributes = Microsoft.Maui.Controls.FontAttributes.Bold | Microsoft.Maui.Controls.FontAttributes.Italic,
                    TextColor = Colors.DarkMagenta
                }
            }
        };

        // The same maptype routing as the outline methods, run on the main thread.
        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            if (maptype == "prone")
            {
                FloodProneAreas_MapLayer.Sublayers.Add(DsmDistrictNamesSublayer_prone);
            }

            else if (maptype == "forecast")
            {
                FloodForecast_MapLayer.Sublayers.Add(DsmDistrictNamesSublayer_flood);
                RainfallForecast_MapLayer.Sublayers.Add(DsmDistrictNamesSublayer_rainfall);
            }
        });

        await Task.Delay(150);
    }

    /// <summary>
    /// Ward-name labels follow the district-name pattern. They match the NAME_3 shape attribute to
    /// the Ward property and use a smaller italic size-8 font. This also replaces BindingContext
    /// with a new ward view model.
    /// </summary>
    public async Task AddDsmWardNamesSublayerAsync()
    {
        ViewModel_Wards DsmMapsViewModel_Wards = new ViewModel_Wards();
        BindingContext = DsmMapsViewModel_Wards;

        MapShapeSublayer DsmWardNamesSublayer_prone = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.dsm_wards.shp"),
            ShapeFill = Colors.Transparent,
            ShapeStroke = Colors.Transparent,
            ShapeStrokeThickness = 0.7,
            DataSource = DsmMapsViewModel_Wards.Data_Wards_Names,
            PrimaryValuePath = "Ward",
            ShapeDataField = "NAME_3",
            ShowDataLabels = true,
            DataLabelSettings = new MapDataLabelSettings()
            {
                DataLabelPath = "Ward",
                DataLabelStyle = new MapLabelStyle()
                {
                    FontSize = 8,
                    FontAttributes = Microsoft.Maui.Controls.FontAttributes.Italic,
                    TextColor = Color.FromArgb("#006400"),
                }
            }
        };
        MapShapeSublayer DsmWardNamesSublayer_flood = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.dsm_wards.shp"),
            ShapeFill = Colors.Transparent,
            ShapeStroke = Colors.Transparent,
            ShapeStrokeThickness = 0.7,
            DataSource = DsmMapsViewModel_Wards.Data_Wards_Names,
            PrimaryValuePath = "Ward",
            ShapeDataField = "NAME_3",
            ShowDataLabels = true,
            DataLabelSettings = new MapDataLabelSettings()
            {
                DataLabelPath = "Ward",
                DataLabelStyle = new MapLabelStyle()
                {
                    FontSize = 8,
                    FontAttributes = Microsoft.Maui.Controls.FontAttributes.Italic,
                    TextColor = Color.FromArgb("#006400"),
                }
            }
        };
        MapShapeSublayer DsmWardNamesSublayer_rainfall = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Flood.dsm_wards.shp"),
            ShapeFill = Colors.Transparent,
            ShapeStroke = Colors.Transparent,
            ShapeStrokeThickness = 0.7,
            DataSource = DsmMapsViewModel_Wards.Data_Wards_Names,
            PrimaryValuePath = "Ward",
            ShapeDataField = "NAME_3",
            ShowDataLabels = true,
            DataLabelSettings = new MapDataLabelSettings()
            {
                DataLabelPath = "Ward",
                DataLabelStyle = new MapLabelStyle()
                {
                    FontSize = 8,
                    FontAttributes = Microsoft.Maui.Controls.FontAttributes.Italic,
                    TextColor = Color.FromArgb("#006400"),
                }
            }
        };

        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            if (maptype == "prone")
            {
                FloodProneAreas_MapLayer.Sublayers.Add(DsmWardNamesSublayer_prone);
            }

            else if (maptype == "forecast")
            {
                FloodForecast_MapLayer.Sublayers.Add(DsmWardNamesSublayer_flood);
                RainfallForecast_MapLayer.Sublayers.Add(DsmWardNamesSublayer_rainfall);
            }
        });

        await Task.Delay(150);
    }

    #endregion

    #region REFRESH

    /// <summary>
    /// Sets the current zoom back to its floor, zoomfactor1_prone, and recenters on the fixed point
    /// that the center button also uses. The zoom buttons' enabled states are not changed here.
    /// </summary>
    public void Refresh_FloodProneAreasMap()
    {
        zoomfactor2_prone = zoomfactor1_prone;

        FloodProneAreas_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_prone;

        FloodProneAreas_MapLayer.Center = new MapLatLng(-6.864432, 39.281638);
    }
    /// <summary>
    /// Resets both forecast layers together, so the flood and rainfall maps keep the same zoom and
    /// center, as the zoom handlers expect.
    /// </summary>
    public void Refresh_FloodForecastMap()
    {
        zoomfactor2_forecast = zoomfactor1_forecast;

        FloodForecast_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_forecast;
        FloodForecast_MapLayer.Center = new MapLatLng(-6.864432, 39.281638);

        RainfallForecast_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_forecast;
        RainfallForecast_MapLayer.Center = new MapLatLng(-6.864432, 39.281638);
    }
    #endregion

    #region BUTTONS


    /// <summary>
    /// Pushes a new page onto the navigation stack; the flood page stays underneath.
    /// </summary>
    private async void BtnWeatherForecast1_Clicked(object sender, EventArgs e)
    {
        await Navigation.PushAsync(new LoadingPage());
    }
    private async void BtnDroughtMonitor1_Clicked(object sender, EventArgs e)
    {
        await Navigation.PushAsync(new DroughtMonitor());
    }

    // 2) FLOOD PRONE MAP

    private void Btn_refresh_proneAreasMap_Clicked(object sender, EventArgs e)
    {
        // The reset runs between disabling and re-enabling the map controls, as the other
        // prone-map handlers do.
        DisableProneAreasMapControls();
        Refresh_FloodProneAreasMap();
        EnableProneAreasMapControls();
    }
    /// <summary>
    /// Zooms the prone-areas map in by 0.2, rounded to one decimal, up to 20. At exactly 20,
    /// zoom-in is disabled instead.
    /// </summary>
    private void Btn_zoomIn_proneAreasMap_Clicked(object sender, EventArgs e)
    {
        DisableProneAreasMapControls();
        if (zoomfactor2_prone < 20)
        {
            zoomfactor2_prone = Math.Round(zoomfactor2_prone + 0.2, 1);
            FloodProneAreas_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_prone;

            Btn_zoomOut_proneAreasMap.IsEnabled = true;
        }
        else if (zoomfactor2_prone == 20)
        {
            FloodProneAreas_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_prone;
            Btn_zoomIn_proneAreasMap.IsEnabled = false;
        }
        EnableProneAreasMapControls();
    }
    /// <summary>
    /// Zooms out by 0.2 down to zoomfactor1_prone. Reaching the floor exactly disables zoom-out.
    /// For example, with a floor of 1.0, zooming out from 1.2 gives 1.0, and the next click
    /// disables the button.
    /// </summary>
    private void Btn_zoomOut_proneAreasMap_Clicked(object sender, EventArgs e)
    {
        DisableProneAreasMapControls();
        if (zoomfactor2_prone > zoomfactor1_prone)
        {
            zoomfactor2_prone = Math.Round(zoomfactor2_prone - 0.2, 1);
            FloodProneAreas_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_prone;

            Btn_zoomIn_proneAreasMap.IsEnabled = true;
        }
        else if (zoomfactor2_prone == zoomfactor1_prone)
        {
            FloodProneAreas_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_prone;
            Btn_zoomOut_proneAreasMap.IsEnabled = false;
        }
        EnableProneAreasMapControls();
    }

    /// <summary>
    /// Hides district outlines on the prone-areas map by rebuilding the full stack with the
    /// district status set to "hide".
    /// </summary>
    private async void Btn_hide_districts_proneAreasMap_Clicked(object sender, EventArgs e)
    {
        DisableProneAreasMapControls();
        // maptype must be "prone" before any AddDsm call, or the sublayers would go to the
        // forecast layers or nowhere.
        maptype = "prone";

        status_districts = "hide";
        // The clear comes before the rebuild so the re-added sublayers do not duplicate the old
        // ones.
        FloodProneAreas_MapLayer.Sublayers.Clear();

        // The region and prone-areas sublayers are the base of every prone-map rebuild, whatever
        // the status fields say.
        await AddDsmRegionSublayerAsync();
        await AddDsmFloodProneAreasSublayerAsync();

        // The optional overlays follow in a fixed order, so the stack is the same whichever toggle
        // started the rebuild.
        if (status_wards == "show") { await AddDsmWardsSublayerAsync(); }
        if (status_districts == "show") { await AddDsmDistrictsSublayerAsync(); }
        if (status_roads == "show") { await AddDsmRoadsSublayerAsync(); }
        if (status_WardNames == "show") { await AddDsmWardNamesSublayerAsync(); }
        if (status_Districtnames == "show") { await AddDsmDistrictNamesSublayerAsync(); }

        // The buttons swap only after every await finishes, so the button change takes effect once
        // the rebuilt layers are in place.
        Btn_hide_districts_proneAreasMap.IsVisible = false;
        Btn_showdistricts_proneAreasMap.IsVisible = true;

        EnableProneAreasMapControls();
    }
    /// <summary>
    /// Shows district outlines by rebuilding the prone stack with the district status set to
    /// "show".
    /// </summary>
    private async void Btn_showdistricts_proneAreasMap_Clicked(object sender, EventArgs e)
    {
        DisableProneAreasMapControls();
        maptype = "prone";

        status_districts = "show";
        FloodProneAreas_MapLayer.Sublayers.Clear();

        await AddDsmRegionSublayerAsync();
        await AddDsmFloodProneAreasSublayerAsync();

        if (status_wards == "show") { await AddDsmWardsSublayerAsync(); }
        if (status_districts == "show") { await AddDsmDistrictsSublayerAsync(); }
        if (status_roads == "show") { await AddDsmRoadsSublayerAsync(); }
        if (status_WardNames == "show") { await AddDsmWardNamesSublayerAsync(); }
        if (status_Districtnames == "show") { await AddDsmDistrictNamesSublayerAsync(); }

        Btn_showdistricts_proneAreasMap.IsVisible = false;
        Btn_hide_districts_proneAreasMap.IsVisible = true;

        EnableProneAreasMapControls();
    }

    /// <summary>
    /// Hides district names on the prone map by rebuilding the stack without the district-name
    /// label sublayer.
    /// </summary>
    private async void Btn_hideDistrictnames_proneAreasMap_Clicked(object sender, EventArgs e)
    {
        DisableProneAreasMapControls();
        maptype = "prone";

        status_Districtnames = "hide";
        FloodProneAreas_MapLayer.Sublayers.Clear();

        await AddDsmRegionSublayerAsync();
        await AddDsmFloodProneAreasSublayerAsync();

        if (status_wards == "show") { await AddDsmWardsSublayerAsync(); }
        if (status_districts == "show") { await AddDsmDistrictsSublayerAsync(); }
        if (status_roads == "show") { await AddDsmRoadsSublayerAsync(); }
        if (status_WardNames == "show") { await AddDsmWardNamesSublayerAsync(); }
        if (status_Districtnames == "show") { await AddDsmDistrictNamesSublayerAsync(); }

        Btn_hideDistrictnames_proneAreasMap.IsVisible = false;
        Btn_showDistrictnames_proneAreasMap.IsVisible = true;

        EnableProneAreasMapControls();
    }
    /// <summary>
    /// Shows district names. Their labels are added last, after ward names, in the rebuild order.
    /// </summary>
    private async void Btn_showDistrictnames_proneAreasMap_Clicked(object sender, EventArgs e)
    {
        DisableProneAreasMapControls();
        maptype = "prone";

        status_Districtnames = "show";
        FloodProneAreas_MapLayer.Sublayers.Clear();

        await AddDsmRegionSublayerAsync();
        await AddDsmFloodProneAreasSublayerAsync();

        if (status_wards == "show") { await AddDsmWardsSublayerAsync(); }
        if (status_districts == "show") { await AddDsmDistrictsSublayerAsync(); }
        if (status_roads == "show") { await AddDsmRoadsSublayerAsync(); }
        if (status_WardNames == "show") { await AddDsmWardNamesSublayerAsync(); }
        if (status_Districtnames == "show") { await AddDsmDistrictNamesSublayerAsync(); }

        Btn_showDistrictnames_proneAreasMap.IsVisible = false;
        Btn_hideDistrictnames_proneAreasMap.IsVisible = true;

        EnableProneAreasMapControls();
    }

    /// <summary>
    /// Hides ward outlines on the prone map by rebuilding the stack with the ward status set to
    /// "hide".
    /// </summary>
    private async void Btn_hideWards_proneAreasMap_Clicked(object sender, EventArgs e)
    {
        DisableProneAreasMapControls();
        maptype = "prone";

        status_wards = "hide";
        FloodProneAreas_MapLayer.Sublayers.Clear();

        await AddDsmRegionSublayerAsync();
        await AddDsmFloodProneAreasSublayerAsync();

        if (status_wards == "show") { await AddDsmWardsSublayerAsync(); }
        if (status_districts == "show") { await AddDsmDistrictsSublayerAsync(); }
        if (status_roads == "show") { await AddDsmRoadsSublayerAsync(); }
        if (status_WardNames == "show") { await AddDsmWardNamesSublayerAsync(); }
        if (status_Districtnames == "show") { await AddDsmDistrictNamesSublayerAsync(); }

        Btn_hideWards_proneAreasMap.IsVisible = false;
        Btn_showWards_proneAreasMap.IsVisible = true;

        EnableProneAreasMapControls();
    }
    /// <summary>
    /// Shows ward outlines, added right after the prone-areas sublayer.
    /// </summary>
    private async void Btn_showWards_proneAreasMap_Clicked(object sender, EventArgs e)
    {
        DisableProneAreasMapControls();
        maptype = "prone";

        status_wards = "show";
        FloodProneAreas_MapLayer.Sublayers.Clear();

        await AddDsmRegionSublayerAsync();
        await AddDsmFloodProneAreasSublayerAsync();

        if (status_wards == "show") { await AddDsmWardsSublayerAsync(); }
        if (status_districts == "show") { await AddDsmDistrictsSublayerAsync(); }
        if (status_roads == "show") { await AddDsmRoadsSublayerAsync(); }
        if (status_WardNames == "show") { await AddDsmWardNamesSublayerAsync(); }
        if (status_Districtnames == "show") { await AddDsmDistrictNamesSublayerAsync(); }

        Btn_showWards_proneAreasMap.IsVisible = false;
        Btn_hideWards_proneAreasMap.IsVisible = true;

        EnableProneAreasMapControls();
    }

    /// <summary>
    /// Hides roads on the prone map by rebuilding the stack with the road status set to "hide".
    /// </summary>
    private async void Btn_hideRoads_proneAreasMap_Clicked(object sender, EventArgs e)
    {
        DisableProneAreasMapControls();
        maptype = "prone";

        status_roads = "hide";
        FloodProneAreas_MapLayer.Sublayers.Clear();

        await AddDsmRegionSublayerAsync();
        await AddDsmFloodProneAreasSublayerAsync();

        if (status_wards == "show") { await AddDsmWardsSublayerAsync(); }
        if (status_districts == "show") { await AddDsmDistrictsSublayerAsync(); }
        if (status_roads == "show") { await AddDsmRoadsSublayerAsync(); }
        if (status_WardNames == "show") { await AddDsmWardNamesSublayerAsync(); }
        if (status_Districtnames == "show") { await AddDsmDistrictNamesSublayerAsync(); }

        Btn_hideRoads_proneAreasMap.IsVisible = false;
        Btn_showRoads_proneAreasMap.IsVisible = true;

        EnableProneAreasMapControls();
    }
    /// <summary>
    /// Shows roads on the prone map; they are added after wards and districts in the rebuild.
    /// </summary>
    private async void Btn_showRoads_proneAreasMap_Clicked(object sender, EventArgs e)
    {
        DisableProneAreasMapControls();
        maptype = "prone";

        status_roads = "show";
        FloodProneAreas_MapLayer.Sublayers.Clear();

        await AddDsmRegionSublayerAsync();
        await AddDsmFloodProneAreasSublayerAsync();

        if (status_wards == "show") { await AddDsmWardsSublayerAsync(); }
        if (status_districts == "show") { await AddDsmDistrictsSublayerAsync(); }
        if (status_roads == "show") { await AddDsmRoadsSublayerAsync(); }
        if (status_WardNames == "show") { await AddDsmWardNamesSublayerAsync(); }
        if (status_Districtnames == "show") { await AddDsmDistrictNamesSublayerAsync(); }

        Btn_showRoads_proneAreasMap.IsVisible = false;
        Btn_hideRoads_proneAreasMap.IsVisible = true;

        EnableProneAreasMapControls();
    }

    #endregion
}
