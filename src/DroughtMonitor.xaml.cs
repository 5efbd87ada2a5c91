/*
 * Shows two Syncfusion maps over OpenStreetMap tiles: an actual map that always draws the January
 * 2025 drought pattern, and a prediction map that draws one of six later months chosen by counter.
 * Every redraw goes through AddDroughtPatterns and then AddDistrictBoundaries, which read the two
 * condition strings to decide which map receives new sublayers and whether district outlines and
 * names are added. Button handlers set those conditions, clear the sublayers of the map they
 * change, and then make both calls. Zoom buttons step the fields y and z by 0.2 between base
 * levels and 10.1, and the refresh methods restore the base levels.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Maps;
namespace WeatherApp;

public partial class DroughtMonitor : ContentPage
{
    /// <summary>
    /// Index of the prediction month, kept between 0 and 5 by the Next and Previous handlers: 0
    /// shows February 2025 and each step adds a month, so 5 shows July 2025.
    /// </summary>
    public int counter;
    /// <summary>
    /// Current zoom levels, y for the actual map and z for the prediction map; they start at the
    /// base levels and move in steps of 0.2 up to 10.1.
    /// </summary>
    public double y, z;
    public List<string> List_of_subLayers = new List<string>();
    /// <summary>
    /// Base zoom levels for the actual and prediction maps; the zoom-out handlers stop at them and
    /// the refresh methods restore them.
    /// </summary>
    public double x_actual = 6.7, x_prediction = 7.1;
    /// <summary>
    /// Each condition is one of "DroughtPattern+Districts+Names", "DroughtPattern+Districts",
    /// "DroughtPattern" or "NON". "NON" on one map tells AddDroughtPatterns and
    /// AddDistrictBoundaries to leave that map alone, so only the other map, whose sublayers the
    /// caller has just cleared, gets rebuilt.
    /// </summary>
    public string ActualMap_condition = "";
    public string PredictionMap_condition = "";
    /// <summary>
    /// Builds both maps in their fully detailed state. Both conditions are set to the full value
    /// with counter 0, so the actual map shows January 2025 and the prediction map shows February
    /// 2025, each with district outlines and names.
    /// </summary>
    public DroughtMonitor()
	{
		InitializeComponent();

        NavigationPage.SetHasNavigationBar(this, false);

        droughtMapLayer.Sublayers.Clear();
        droughtMapLayer_Actual.Sublayers.Clear();
        

        // Both layers use the same tile template and center, so the two maps start over the same
        // area.
        droughtMapLayer_Actual.UrlTemplate = "https://tile.openstreetmap.org/{z}/{x}/{y}.png";
        droughtMapLayer_Actual.Center = new MapLatLng(-5.862254, 35.972061);

        droughtMapLayer.UrlTemplate = "https://tile.openstreetmap.org/{z}/{x}/{y}.png";
        droughtMapLayer.Center = new MapLatLng(-5.862254, 35.972061);

        // Counter 0 selects February 2025, so Previous starts disabled and Next starts enabled.
        counter = 0;
        y = x_actual; z = x_prediction;

        Btn_PreviousPrediction.IsEnabled = false;
        Btn_NextPrediction.IsEnabled = true;

        droughtMapLayer.Sublayers.Clear();
        droughtMapLayer_Actual.Sublayers.Clear();

        // The "show" buttons start hidden because districts and names start shown. Their
        // visibility later tells the Next and Previous handlers which prediction detail the user
        // has hidden.
        btn_showdistricts_actualMap.IsVisible = false;
        btn_shownames_actualMap.IsVisible = false;

        btn_showdistricts_predictionMap.IsVisible = false;
        btn_shownames_predictionMap.IsVisible = false;

        // Both conditions must be set before the two Add calls below, which pick their branches
        // from them; with both at the full value, each call fills both maps at once.
        ActualMap_condition = "DroughtPattern+Districts+Names";
        PredictionMap_condition = "DroughtPattern+Districts+Names";

        AddDroughtPatterns();
        AddDistrictBoundaries();
    }
    /// <summary>
    /// Replaces the whole page stack with a new navigation page rooted at LoadingPage. Returning
    /// true marks the back press as handled, so the default back navigation does not also run.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        Application.Current.MainPage = new NavigationPage(new LoadingPage());
        return true;
    }
    /// <summary>
    /// Builds a fresh sublayer for each of the seven months on every call. It then adds January
    /// 2025 to the actual map and the month picked by counter to the prediction map, depending on
    /// which map the conditions name. It clears nothing, so callers clear the map they rebuild
    /// first; otherwise layers would pile up. It also sets BindingContext to a new ViewModel whose
    /// collections feed the sublayers.
    /// </summary>
    public void AddDroughtPatterns()
    {
        ViewModel viewModel = new ViewModel();
        BindingContext = viewModel;

        // Each sublayer joins a data row to a shape when the row's Name equals the shape's "name"
        // attribute in the embedded shapefile, and colors that shape by the row's GridCode.
        MapShapeSublayer droughtPattern_January2025 = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Drought.January_2025.shp"),
            DataSource = viewModel.Data_January2025,
            PrimaryValuePath = "Name", 
            ShapeDataField = "name",                
            ShapeColorValuePath = "GridCode",
        };
        MapShapeSublayer droughtPattern_February2025 = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Drought.February_2025.shp"),
            DataSource = viewModel.Data_February2025,
            PrimaryValuePath = "Name",
            ShapeDataField = "name",
            ShapeColorValuePath = "GridCode",
        };
        MapShapeSublayer droughtPattern_March2025 = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Drought.March_2025.shp"),
            DataSource = viewModel.Data_March2025,
            PrimaryValuePath = "Name",
            ShapeDataField = "name",
            ShapeColorValuePath = "GridCode",
        };
        MapShapeSublayer droughtPattern_April2025 = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Drought.April_2025.shp"),
            DataSource = viewModel.Data_April2025,
            PrimaryValuePath = "Name",
            ShapeDataField = "name",
            ShapeColorValuePath = "GridCode",
        };
        MapShapeSublayer droughtPattern_May2025 = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Drought.May_2025.shp"),
            DataSource = viewModel.Data_May2025,
            PrimaryValuePath = "Name",
            ShapeDataField = "name",
            ShapeColorValuePath = "GridCode",
        };
        MapShapeSublayer droughtPattern_June2025 = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Drought.June_2025.shp"),
            DataSource = viewModel.Data_June2025,
            PrimaryValuePath = "Name",
            ShapeDataField = "name",
            ShapeColorValuePath = "GridCode",
        };
        MapShapeSublayer droughtPattern_July2025 = new MapShapeSublayer
        {
            ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Drought.July_2025.shp"),
            DataSource = viewModel.Data_July2025,
            PrimaryValuePath = "Name",
            ShapeDataField = "name",
            ShapeColorValuePath = "GridCode",
        };


        //Setting colors range for the choropleth coloring
        RangeColorMapping mapping1 = new RangeColorMapping
        {
            Color = Color.FromRgb(182, 255, 148),
            From = 0,
            To = 1,
        };
        RangeColorMapping mapping2 = new RangeColorMapping
        {
            Color = Color.FromRgb(252, 209, 149),
            From = 1.1,
            To = 2,
        };                

        // The same two mapping objects are shared by all seven sublayers. GridCode 1 falls in the
        // first range (0 to 1) and GridCode 2 in the second (1.1 to 2); the rows in ViewModel use
        // only those two values.
        droughtPattern_January2025.ColorMappings.Add(mapping1);
        droughtPattern_January2025.ColorMappings.Add(mapping2);

        droughtPattern_March2025.ColorMappings.Add(mapping1);
        droughtPattern_March2025.ColorMappings.Add(mapping2);

        droughtPattern_February2025.ColorMappings.Add(mapping1);
        droughtPattern_February2025.ColorMappings.Add(mapping2);

        droughtPattern_April2025.ColorMappings.Add(mapping1);
        droughtPattern_April2025.ColorMappings.Add(mapping2);

        droughtPattern_May2025.ColorMappings.Add(mapping1);
        droughtPattern_May2025.ColorMappings.Add(mapping2);

        droughtPattern_June2025.ColorMappings.Add(mapping1);
        droughtPattern_June2025.ColorMappings.Add(mapping2);

        droughtPattern_July2025.ColorMappings.Add(mapping1);
        droughtPattern_July2025.ColorMappings.Add(mapping2);

        // With both conditions at the full value (the constructor case), both maps receive a
        // layer; with one side "NON", only the other side does.
        if(ActualMap_condition == "DroughtPattern+Districts+Names" && PredictionMap_condition == "DroughtPattern+Districts+Names")
        {
            droughtMapLayer_Actual.Sublayers.Add(droughtPattern_January2025);

            // The six counter cases differ only in month. Each first calls RefreshPredictionMap,
            // so moving to another month also resets the prediction map's zoom to x_prediction and
            // its center. For example, counter 2 adds April 2025 and sets both labels to April.
            if (counter == 0)
            {
                RefreshPredictionMap();
                droughtMapLayer.Sublayers.Add(droughtPattern_February2025);
                Lb_droughtFileName.Text = "February 2025 Prediction";
                Lb_PredictionMapTitle.Text = "Drought Prediction as of February 2025";
            }
            if (counter == 1)
            {
                RefreshPredictionMap();
                droughtMapLayer.Sublayers.Add(droughtPattern_March2025);
                Lb_droughtFileName.Text = "March 2025 Prediction";
                Lb_PredictionMapTitle.Text = "Drought Prediction as of March 2025";
            }
            if (counter == 2)
            {
                RefreshPredictionMap();
                droughtMapLayer.Sublayers.Add(droughtPattern_April2025);
                Lb_droughtFileName.Text = "April 2025 Prediction";
                Lb_PredictionMapTitle.Text = "Drought Prediction as of April 2025";
            }
            if (counter == 3)
            {
                RefreshPredictionMap();
                droughtMapLayer.Sublayers.Add(droughtPattern_May2025);
                Lb_droughtFileName.Text = "May 2025 Prediction";
                Lb_PredictionMapTitle.Text = "Drought Prediction as of May 2025";
            }
            if (counter == 4)
            {
                RefreshPredictionMap();
                droughtMapLayer.Sublayers.Add(droughtPattern_June2025);
                Lb_droughtFileName.Text = "June 2025 Prediction";
                Lb_PredictionMapTitle.Text = "Drought Prediction as of June 2025";
            }
            if (counter == 5)
            {
                RefreshPredictionMap();
                droughtMapLayer.Sublayers.Add(droughtPattern_July2025);
                Lb_droughtFileName.Text = "July 2025 Prediction";
                Lb_PredictionMapTitle.Text = "Drought Prediction as of July 2025";
            }
        }
        else if (ActualMap_condition == "DroughtPattern" && PredictionMap_condition == "NON" || ActualMap_condition == "DroughtPattern+Districts" && PredictionMap_condition == "NON" || ActualMap_condition == "DroughtPattern+Districts+Names" && PredictionMap_condition == "NON")
        {
            // Actual map only: it always shows January 2025, whatever the counter.
            droughtMapLayer_Actual.Sublayers.Add(droughtPattern_January2025);
        }
        else if (ActualMap_condition == "NON" && PredictionMap_condition == "DroughtPattern" || ActualMap_condition == "NON" && PredictionMap_condition == "DroughtPattern+Districts" || ActualMap_condition == "NON" && PredictionMap_condition == "DroughtPattern+Districts+Names")
        {
            // Prediction map only. Counter picks the month exactly as in the first branch, and the
            // actual map is left as it is.
            if (counter == 0)
            {
                RefreshPredictionMap();
                droughtMapLayer.Sublayers.Add(droughtPattern_February2025);
                Lb_droughtFileName.Text = "February 2025 Prediction";
                Lb_PredictionMapTitle.Text = "Drought Prediction as of February 2025";
            }
            if (counter == 1)
            {
                RefreshPredictionMap();
                droughtMapLayer.Sublayers.Add(droughtPattern_March2025);
                Lb_droughtFileName.Text = "March 2025 Prediction";
                Lb_PredictionMapTitle.Text = "Drought Prediction as of March 2025";
            }
            if (counter == 2)
            {
                RefreshPredictionMap();
                droughtMapLayer.Sublayers.Add(droughtPattern_April2025);
                Lb_droughtFileName.Text = "April 2025 Prediction";
                Lb_PredictionMapTitle.Text = "Drought Prediction as of April 2025";
            }
            if (counter == 3)
            {
                RefreshPredictionMap();
                droughtMapLayer.Sublayers.Add(droughtPattern_May2025);
                Lb_droughtFileName.Text = "May 2025 Prediction";
                Lb_PredictionMapTitle.Text = "Drought Prediction as of May 2025";
            }
            if (counter == 4)
            {
                RefreshPredictionMap();
                droughtMapLayer.Sublayers.Add(droughtPattern_June2025);
                Lb_droughtFileName.Text = "June 2025 Prediction";
                Lb_PredictionMapTitle.Text = "Drought Prediction as of June 2025";
            }
            if (counter == 5)
            {
                RefreshPredictionMap();
                droughtMapLayer.Sublayers.Add(droughtPattern_July2025);
                Lb_droughtFileName.Text = "July 2025 Prediction";
                Lb_PredictionMapTitle.Text = "Drought Prediction as of July 2025";
            }
        }
    }
    /// <summary>
    /// Adds district outline sublayers with a transparent fill, with or without name labels, to the
    /// map or maps selected by the conditions. Like AddDroughtPatterns it never clears, so callers
    /// clear first, and callers run it after AddDroughtPatterns so the outlines are added after the
    /// colored layer. It also replaces BindingContext with a new ViewModel_Districts.
    /// </summary>
    public void AddDistrictBoundaries()
    {
        ViewModel_Districts viewModel_districts = new ViewModel_Districts();
        BindingContext = viewModel_districts;


        // The actual map's outlines use a 0.7 stroke with small green italic names; the prediction
        // map's use a 1 stroke with larger blue bold italic names. Each matched district row
        // supplies its District as the label.
        if (ActualMap_condition == "DroughtPattern+Districts+Names" && PredictionMap_condition == "DroughtPattern+Districts+Names")
        {
            // The zero-alpha fill keeps the drought colors of the earlier layer visible; only the
            // black outline is drawn.
            MapShapeSublayer district_boundaries_districtnames = new MapShapeSublayer
            {
                ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Drought.District_Boundaries.gadm36_TZA_2.shp"),
                ShapeFill = Color.FromRgba(0, 0, 0, 0),
                ShapeStroke = Colors.Black,
                ShapeStrokeThickness = 0.7,
                DataSource = viewModel_districts.Data_Districts_Names,            
                PrimaryValuePath = "District",            
                ShapeDataField="NAME_2",
                ShowDataLabels = true,
                DataLabelSettings = new MapDataLabelSettings
                {
                    DataLabelPath = "District",
                    DataLabelStyle = new MapLabelStyle
                    {
                        FontSize = 8,
                        FontAttributes = FontAttributes.Italic,
                        TextColor = Colors.Green,
                    },
                },
            };

            droughtMapLayer_Actual.Sublayers.Add(district_boundaries_districtnames);

            MapShapeSublayer district_boundaries_districtnames_prediction = new MapShapeSublayer
            {
                ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Drought.District_Boundaries.gadm36_TZA_2.shp"),
                ShapeFill = Color.FromRgba(0, 0, 0, 0),
                ShapeStroke = Colors.Black,
                ShapeStrokeThickness = 1,
                DataSource = viewModel_districts.Data_Districts_Names,
                PrimaryValuePath = "District",
                ShapeDataField = "NAME_2",
                ShowDataLabels = true,
                DataLabelSettings = new MapDataLabelSettings
                {
                    DataLabelPath = "District",
                    DataLabelStyle = new MapLabelStyle
                    {
                        FontSize = 12,
                        FontAttributes = FontAttributes.Bold | FontAttributes.Italic,
                        TextColor = Colors.Blue,
                    },
                },
            };

            droughtMapLayer.Sublayers.Add(district_boundaries_districtnames_prediction);
        }
        else if(ActualMap_condition == "DroughtPattern" && PredictionMap_condition=="NON")
        {
            // The drought pattern alone needs no outline layer, so nothing is added.
            return;
        }
        else if (ActualMap_condition =="DroughtPattern+Districts" && PredictionMap_condition =="NON")
        {
            // Outlines without ShowDataLabels, so no district names appear.
            MapShapeSublayer district_boundaries = new MapShapeSublayer
            {
                ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Drought.District_Boundaries.gadm36_TZA_2.shp"),
                ShapeFill = Color.FromRgba(0, 0, 0, 0),
                ShapeStroke = Colors.Black,
                ShapeStrokeThickness = 0.7,
                DataSource = viewModel_districts.Data_Districts_Names,
                PrimaryValuePath = "District",
                ShapeDataField = "NAME_2",
            };
            droughtMapLayer_Actual.Sublayers.Add(district_boundaries);
        }
        else if (ActualMap_condition == "DroughtPattern+Districts+Names" && PredictionMap_condition == "NON")
        {
            MapShapeSublayer district_boundaries_districtnames = new MapShapeSublayer
            {
                ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Drought.District_Boundaries.gadm36_TZA_2.shp"),
                ShapeFill = Color.FromRgba(0, 0, 0, 0),
                ShapeStroke = Colors.Black,
                ShapeStrokeThickness = 0.7,
                DataSource = viewModel_districts.Data_Districts_Names,
                PrimaryValuePath = "District",
                ShapeDataField = "NAME_2",
                ShowDataLabels = true,
                DataLabelSettings = new MapDataLabelSettings
                {
                    DataLabelPath = "District",
                    DataLabelStyle = new MapLabelStyle
                    {
                        FontSize = 8,
                        FontAttributes = FontAttributes.Italic,
                        TextColor = Colors.Green,
                    },
                },
            };

            droughtMapLayer_Actual.Sublayers.Add(district_boundaries_districtnames);
        }
        else if (ActualMap_condition == "NON" && PredictionMap_condition == "DroughtPattern")
        {
            return;
        }
        else if (ActualMap_condition =="NON" && PredictionMap_condition =="DroughtPattern+Districts")
        {
            // Prediction-map counterpart of the outline-only layer, with the thicker prediction
            // stroke.
            MapShapeSublayer district_boundaries_prediction = new MapShapeSublayer
            {
                ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Drought.District_Boundaries.gadm36_TZA_2.shp"),
                ShapeFill = Color.FromRgba(0, 0, 0, 0),
                ShapeStroke = Colors.Black,
                ShapeStrokeThickness = 1,
                DataSource = viewModel_districts.Data_Districts_Names,
                PrimaryValuePath = "District",
                ShapeDataField = "NAME_2",
            };
            droughtMapLayer.Sublayers.Add(district_boundaries_prediction);
        }
        else if (ActualMap_condition == "NON" && PredictionMap_condition == "DroughtPattern+Districts+Names")
        {
            // Prediction map with outlines and names, styled as in the first branch.
            MapShapeSublayer district_boundaries_districtnames_prediction = new MapShapeSublayer
            {
                ShapesSource = MapSource.FromResource("WeatherApp.Resources.Shapefiles.Drought.District_Boundaries.gadm36_TZA_2.shp"),
                ShapeFill = Color.FromRgba(0, 0, 0, 0),
                ShapeStroke = Colors.Black,
                ShapeStrokeThickness = 1,
                DataSource = viewModel_districts.Data_Districts_Names,
                PrimaryValuePath = "District",
                ShapeDataField = "NAME_2",
                ShowDataLabels = true,
                DataLabelSettings = new MapDataLabelSettings
                {
                    DataLabelPath = "District",
                    DataLabelStyle = new MapLabelStyle
                    {
                        FontSize = 12,
                        FontAttributes = FontAttributes.Bold | FontAttributes.Italic,
                        TextColor = Colors.Blue,
                    },
                },
            };
            droughtMapLayer.Sublayers.Add(district_boundaries_districtnames_prediction);
        }
    }

    #region ViewModels for Drought Patterns shapefiles
    /// <summary>
    /// Holds one collection of drought rows per month from January to July 2025. AddDroughtPatterns
    /// creates a new instance on every call and binds each collection to that month's sublayer.
    /// </summary>
    public class ViewModel
    {
        public ObservableCollection<Model> Data_January2025 { get; set; }
        public ObservableCollection<Model> Data_February2025 { get; set; }
        public ObservableCollection<Model> Data_March2025 { get; set; }
        public ObservableCollection<Model> Data_April2025 { get; set; }
        public ObservableCollection<Model> Data_May2025 { get; set; }
        public ObservableCollection<Model> Data_June2025 { get; set; }
        public ObservableCollection<Model> Data_July2025 { get; set; }
        
        public ViewModel()
        {
            // The collections differ in length (five to eight rows), so a month's sublayer has
            // data only for the shapes whose names are listed; GridCode 1 or 2 picks the color
            // range.
            Data_January2025 = new ObservableCollection<Model>
            {
                new Model("OneOne", "1", 2),
                new Model("TwoOne", "2", 2),
                new Model("ThreeOne", "3", 2),
                new Model("FourOne", "4", 1),
                new Model("FiveOne", "5", 1),
                new Model("SixOne", "6", 1),
                new Model("SevenOne", "7", 1),
            };

            Data_February2025 = new ObservableCollection<Model>()
            {
                new Model("OneOne", "1", 2),
                new Model("TwoOne", "2", 2),
                new Model("ThreeOne", "3", 2),
                new Model("FourOne", "4", 2),
                new Model("FiveOne", "5", 1),
            };
            

            Data_March2025 = new ObservableCollection<Model>()
            {
                new Model("OneOne", "1", 2),
                new Model("TwoOne", "2", 2),
                new Model("ThreeOne", "3", 2),
                new Model("FourOne", "4", 2),
                new Model("FiveOne", "5", 2),
                new Model("SixOne", "6", 1),
            };
            Data_April2025 = new ObservableCollection<Model>()
            {
                new Model("OneOne", "1", 2),
                new Model("TwoOne", "2", 1),
                new Model("ThreeOne", "3", 2),
                new Model("FourOne", "4", 2),
                new Model("FiveOne", "5", 2),
                new Model("SixOne", "6", 1),
            };

            Data_May2025 = new ObservableCollection<Model>()
            {
                new Model("OneOne", "1", 2),
                new Model("TwoOne", "2", 2),
                new Model("ThreeOne", "3", 2),
                new Model("FourOne", "4", 1),
                new Model("FiveOne", "5", 1),
                new Model("SixOne", "6", 2),
            };

            Data_June2025 = new ObservableCollection<Model>()
            {
                new Model("OneOne", "1", 2),
                new Model("TwoOne", "2", 2),
                new Model("ThreeOne", "3", 2),
                new Model("FourOne", "4", 2),
                new Model("FiveOne", "5", 1),
                new Model("SixOne", "6", 2),
                new Model("SevenOne", "7", 1),
                new Model("EightOne", "8", 2),

            };

            Data_July2025 = new ObservableCollection<Model>()
            {
                new Model("OneOne", "1", 2),
                new Model("TwoOne", "2", 2),
                new Model("ThreeOne", "3", 2),
                new Model("FourOne", "4", 2),
                new Model("FiveOne", "5", 1),
                new Model("SixOne", "6", 2),
            };
        }
    }
    /// <summary>
    /// One drought row: Name is matched to the shape's "name" attribute, and GridCode supplies the
    /// value compared against the color ranges.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// Parameters come in the order name, code, grid code, as used by every row in ViewModel.
        /// </summary>
        public Model(string naam, string nameCode, double gridCode)
        {
            Name = naam;
            NameCode = nameCode;
            GridCode = gridCode;
        }
        public string Name { get; set; }
        public string NameCode { get; set; }
        public double GridCode { get; set; }
    }
    #endregion

    #region ViewModels for District shapefiles
    /// <summary>
    /// Supplies the district rows that the outline layers match against the shapefile's "NAME_2"
    /// attribute; the same District value is the label text.
    /// </summary>
    public class ViewModel_Districts
    {
        public ObservableCollection<Model_Districts> Data_Districts_Names { get; set; }

        public ViewModel_Districts()
        {
            Data_Districts_Names = new ObservableCollection<Model_Districts>
            {
                new Model_Districts("Kondoa"),
                new Model_Districts("Mpwapwa"),
                new Model_Districts("Kongwa"),
                new Model_Districts("Chamwino"),
                new Model_Districts("Dodoma Urban"),
                new Model_Districts("Bahi"),
                new Model_Districts("Chemba"),
            };
        }
    }
    /// <summary>
    /// District serves as both the match key and the label.
    /// </summary>
    public class Model_Districts
    {
        public Model_Districts(string district)
        {
            District = district;
        }
        public string District { get; set; }
    }
    #endregion

    #region Click event handlers
    /// <summary>
    /// Pushes a new FloodForecast page onto the navigation stack; each click creates another
    /// instance.
    /// </summary>
    private async void BtnFloodForecast2_Clicked(object sender, EventArgs e)
    {
        await this.Navigation.PushAsync(new FloodForecast());
    }
    private async void BtnWeatherForecast2_Clicked(object sender, EventArgs e)
    {
        await this.Navigation.PushAsync(new LoadingPage());
    }

    /// <summary>
    /// Resets both maps' zoom and center; the sublayers are left as they are.
    /// </summary>
    public void Btn_Flood_Refresh_Clicked(object sender, EventArgs e)
    {
        RefreshActualMap();        
        RefreshPredictionMap();
    }

    //this methods is for refreshing the prediction and actual drought patterns
    public void RefreshActualMap()
    {
        // This sets zoom level of the map to the initially loaded zoom
        y = x_actual;
        // Zoom is set from y after y is reset, so later zoom-in and zoom-out steps continue from
        // the base level.
        droughtMapLayer_Actual.ZoomPanBehavior.ZoomLevel = y;
        droughtMapLayer_Actual.Center = new MapLatLng(-5.862254, 35.972061);

    }

    /// <summary>
    /// Prediction-map twin of RefreshActualMap. AddDroughtPatterns also calls it whenever it adds a
    /// month layer, so each month change starts at the base zoom.
    /// </summary>
    public void RefreshPredictionMap()
    {
        // This sets zoom level of the map to the initially loaded zoom
        z = x_prediction;
        droughtMapLayer.ZoomPanBehavior.ZoomLevel = z;
        droughtMapLayer.Center = new MapLatLng(-5.862254, 35.972061);
    }

     /// <summary>
     /// Steps back one month, never below 0, updates the enabled state of both buttons, then
     /// rebuilds only the prediction map. Example: counter 1 becomes 0, Previous is disabled and
     /// the map shows February 2025.
     /// </summary>
     private void Btn_PreviousPrediction_Clicked(object sender, EventArgs e)
    {
        if (counter > 0)
        {
         counter--;
            
         if (counter <= 5)
         {
             Btn_NextPrediction.IsEnabled = true;
         }
         if (counter == 0)
         {
             Btn_PreviousPrediction.IsEnabled = false;
         }
        }
        ActualMap_condition = "NON"; //only the prediction map is drawn again, with the districts and names its own buttons left
        // After an actual-map button the prediction condition is "NON", which would make the Add
        // methods skip the prediction map, so it is rebuilt from the prediction buttons. A visible
        // "show districts" button means districts are hidden, a visible "show names" button means
        // names are hidden, and otherwise everything is shown. Any other prediction condition is
        // kept.
        if (PredictionMap_condition == "NON")
        {
            PredictionMap_condition = btn_showdistricts_predictionMap.IsVisible ? "DroughtPattern" : btn_shownames_predictionMap.IsVisible ? "DroughtPattern+Districts" : "DroughtPattern+Districts+Names";
        }
        // Clearing before the rebuild keeps the previous month's layers from staying under the new
        // one.
        droughtMapLayer.Sublayers.Clear();
        AddDroughtPatterns();
        AddDistrictBoundaries();
    }
    /// <summary>
    /// Steps forward one month, never past 5. At 5 (July 2025) Next is disabled, and from 1 on
    /// Previous is enabled. The rest mirrors the Previous handler.
    /// </summary>
    private void Btn_NextPrediction_Clicked(object sender, EventArgs e)
    {
        if (counter >= 0)
        {
         if (counter < 5)
         {
             counter++;
         }
         if (counter == 5)
         {
             Btn_NextPrediction.IsEnabled = false;
         }
         if (counter > 0)
         {
             Btn_PreviousPrediction.IsEnabled = true;
         }
        }
        ActualMap_condition = "NON"; //only the prediction map is drawn again, with the districts and names its own buttons left
        if (PredictionMap_condition == "NON")
        {
            PredictionMap_condition = btn_showdistricts_predictionMap.IsVisible ? "DroughtPattern" : btn_shownames_predictionMap.IsVisible ? "DroughtPattern+Districts" : "DroughtPattern+Districts+Names";
        }
        droughtMapLayer.Sublayers.Clear();
        AddDroughtPatterns();
        AddDistrictBoundaries();
    }
    //below the code for zoom and hide/show districsts, and name
    private void Btn_zoomIn_actualMap_Clicked(object sender, EventArgs e)
    {
        // Zoom grows by 0.2 while below 10.1. Rounding to one decimal keeps sums like 6.7 + 0.2
        // from drifting, so y can later equal 10.1 exactly. From 6.7 it takes 17 clicks to reach
        // 10.1, and the next click disables the button.
        if (y < 10.1)
        {
         y = Math.Round(y + 0.2, 1);
         droughtMapLayer_Actual.ZoomPanBehavior.ZoomLevel = y;
         btn_zoomOut_actualMap.IsEnabled = true;
        }
        else if (y == 10.1)
        {
         droughtMapLayer_Actual.ZoomPanBehavior.ZoomLevel = y;
         btn_zoomIn_actualMap.IsEnabled = false;
        }
    }
    private void Btn_zoomOut_actualMap_Clicked(object sender, EventArgs e)
    {
        // Mirrors zoom-in: it steps down by 0.2 to x_actual, and a click made at exactly x_actual
        // disables zoom-out. From 6.9, one click gives 6.7 and a second disables the button.
        if (y > x_actual)
        {
         y = Math.Round(y - 0.2, 1);
         droughtMapLayer_Actual.ZoomPanBehavior.ZoomLevel = y;
         btn_zoomIn_actualMap.IsEnabled = true;
        }
        else if (y == x_actual)
        {
         droughtMapLayer_Actual.ZoomPanBehavior.ZoomLevel = y;
         btn_zoomOut_actualMap.IsEnabled = false;
        }

    }

    /// <summary>
    /// Shows only the drought pattern on the actual map. Setting the prediction condition to "NON"
    /// keeps the Add methods away from the prediction map, whose sublayers are not cleared here.
    /// </summary>
    private void Btn_hidedistricts_actualMap_Clicked(object sender, EventArgs e)
    {
        ActualMap_condition = "DroughtPattern";
        PredictionMap_condition = "NON";
        droughtMapLayer_Actual.Sublayers.Clear();

        AddDroughtPatterns();
        AddDistrictBoundaries();
        btn_districts_actualMap.IsVisible = false;
        btn_showdistricts_actualMap.IsVisible = true;
    }
    /// <summary>
    /// Restores outlines and names on the actual map; the full condition is used whatever state the
    /// names buttons are in.
    /// </summary>
    private void Btn_showdistricts_actualMap_Clicked(object sender, EventArgs e)
    {
        ActualMap_condition = "DroughtPattern+Districts+Names";
        PredictionMap_condition = "NON";
        droughtMapLayer_Actual.Sublayers.Clear();

        AddDroughtPatterns();
        AddDistrictBoundaries();
        btn_districts_actualMap.IsVisible = true;
        btn_showdistricts_actualMap.IsVisible = false;
    }

    /// <summary>
    /// Keeps outlines but drops names; the Add methods match the "DroughtPattern+Districts" and
    /// "NON" pair.
    /// </summary>
    private void Btn_hidenames_actualMap_Clicked(object sender, EventArgs e)
    {

        ActualMap_condition = "DroughtPattern+Districts";
        PredictionMap_condition = "NON";
        droughtMapLayer_Actual.Sublayers.Clear();

        AddDroughtPatterns();
        AddDistrictBoundaries();
        btn_shownames_actualMap.IsVisible = true;
        btn_hidenames_actualMap.IsVisible = false;
    }
    /// <summary>
    /// Brings names back by rebuilding the actual map in its full state.
    /// </summary>
    private void Btn_shownames_actualMap_Clicked(object sender, EventArgs e)
    {
        ActualMap_condition = "DroughtPattern+Districts+Names";
        PredictionMap_condition = "NON";
        droughtMapLayer_Actual.Sublayers.Clear();

        AddDroughtPatterns();
        AddDistrictBoundaries();
        btn_shownames_actualMap.IsVisible = false;
        btn_hidenames_actualMap.IsVisible = true;
    }

    /// <summary>
    /// Resets only the actual map's zoom and center.
    /// </summary>
    private void Btn_refresh_actualMap_Clicked(object sender, EventArgs e)
    {
        RefreshActualMap();
    }


    //Below are events for prediction map
    private void Btn_zoomIn_predictionMap_Clicked(object sender, EventArgs e)
    {
        // Same stepping as the actual map, but from x_prediction: 7.1 plus 15 steps of 0.2 reaches
        // 10.1.
        if (z < 10.1)
        {
         z = Math.Round(z + 0.2, 1);
         droughtMapLayer.ZoomPanBehavior.ZoomLevel = z;
         btn_zoomOut_predictionMap.IsEnabled = true;
        }
        else if (z == 10.1)
        {
         droughtMapLayer.ZoomPanBehavior.ZoomLevel = z;
         btn_zoomIn_predictionMap.IsEnabled = false;
        }
    }
    private void Btn_zoomOut_predictionMap_Clicked(object sender, EventArgs e)
    {
        // Steps down to x_prediction; a click at exactly that level disables zoom-out.
        if (z > x_prediction)
        {
         z = Math.Round(z - 0.2, 1);
         droughtMapLayer.ZoomPanBehavior.ZoomLevel = z;
         btn_zoomIn_predictionMap.IsEnabled = true;
        }
        else if (z == x_prediction)
        {
         droughtMapLayer.ZoomPanBehavior.ZoomLevel = z;
         btn_zoomOut_predictionMap.IsEnabled = false;
        }
    }

    /// <summary>
    /// Prediction-map counterpart of hiding districts. The Next and Previous handlers later read
    /// the "show districts" button made visible here to keep districts hidden.
    /// </summary>
    private void Btn_hidedistricts_predictionMap_Clicked(object sender, EventArgs e)
    {
        ActualMap_condition = "NON";
        PredictionMap_condition = "DroughtPattern";
        droughtMapLayer.Sublayers.Clear();

        AddDroughtPatterns();
        AddDistrictBoundaries();
        btn_districts_predictionMap.IsVisible = false;
        btn_showdistricts_predictionMap.IsVisible = true;
    }

    /// <summary>
    /// Restores outlines and names on the prediction map for the current counter month.
    /// </summary>
    private void Btn_showdistricts_predictionMap_Clicked(object sender, EventArgs e)
    {
        ActualMap_condition = "NON";
        PredictionMap_condition = "DroughtPattern+Districts+Names";
        droughtMapLayer.Sublayers.Clear();

        AddDroughtPatterns();
        AddDistrictBoundaries();
        btn_districts_predictionMap.IsVisible = true;
        btn_showdistricts_predictionMap.IsVisible = false;
    }

    /// <summary>
    /// Keeps outlines but hides names. The Next and Previous handlers read the now-visible "show
    /// names" button to keep names hidden.
    /// </summary>
    private void Btn_hidenames_predictionMap_Clicked(object sender, EventArgs e)
    {
        ActualMap_condition = "NON";
        PredictionMap_condition = "DroughtPattern+Districts";
        droughtMapLayer.Sublayers.Clear();

        AddDroughtPatterns();
        AddDistrictBoundaries();
        btn_shownames_predictionMap.IsVisible = true;
        btn_hidenames_predictionMap.IsVisible = false;
    }
    

    /// <summary>
    /// Rebuilds the prediction map in its full state.
    /// </summary>
    private void Btn_shownames_predictionMap_Clicked(object sender, EventArgs e)
    {
        ActualMap_condition = "NON";
        PredictionMap_condition = "DroughtPattern+Districts+Names";
        droughtMapLayer.Sublayers.Clear();

        AddDroughtPatterns();
        AddDistrictBoundaries();
        btn_shownames_predictionMap.IsVisible = false;
        btn_hidenames_predictionMap.IsVisible = true;
    }

    /// <summary>
    /// Resets only the prediction map's zoom and center.
    /// </summary>
    private void Btn_refresh_predictionMap_Clicked(object sender, EventArgs e)
    {
        RefreshPredictionMap();
    }

    #endregion
}
