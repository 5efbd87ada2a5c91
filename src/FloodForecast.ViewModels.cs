/*
 * Handles the flood forecast map's buttons that show or hide district and ward name labels,
 * switches the prone areas map's controls on or off together, and defines the small models that
 * hold marker data and the district and ward name lists. Each label toggle handler stores the new
 * choice in a shared status string and sets maptype to "forecast". It then clears the sublayers of
 * both the flood and rainfall forecast layers and re-adds the region sublayer plus every overlay
 * whose status is "show", always in the same order. The status strings persist across clicks, so a
 * rebuild triggered by one toggle restores the others as the user last left them.
 */
using System.Collections.ObjectModel;
using Syncfusion.Maui.Maps;
using UtcTimeLibrary;

namespace WeatherApp;

public partial class FloodForecast : ContentPage
{
    /// <summary>
    /// Because status_Districtnames becomes "hide" before the rebuild, the district-names check at
    /// the end fails and that sublayer is left out, while wards, districts, roads and ward names
    /// follow their own flags.
    /// </summary>
    private async void Btn_hideDistrictnames_floodForecastMap_Clicked(object sender, EventArgs e)
    {
        maptype = "forecast";
        status_Districtnames = "hide";
        // Both layers are emptied, not only the flood layer, so nothing from a previous rebuild or
        // from the rainfall map remains before the sublayers are added back.
        FloodForecast_MapLayer.Sublayers.Clear();
        RainfallForecast_MapLayer.Sublayers.Clear();

        // The region sublayer is added unconditionally. Each overlay after it needs its status to
        // equal "show" exactly, because == on strings is an ordinal, case-sensitive comparison, so
        // "hide", null or "Show" all leave it off.
        await AddDsmRegionSublayerAsync();
        if (status_wards == "show") await AddDsmWardsSublayerAsync();
        if (status_districts == "show") await AddDsmDistrictsSublayerAsync();
        if (status_roads == "show") await AddDsmRoadsSublayerAsync();
        if (status_WardNames == "show") await AddDsmWardNamesSublayerAsync();
        if (status_Districtnames == "show") await AddDsmDistrictNamesSublayerAsync();

        // The buttons swap only after every awaited addition completes, so the hide button stays
        // visible for the whole rebuild.
        Btn_hideDistrictnames_floodForecastMap.IsVisible = false;
        Btn_showDistrictnames_floodForecastMap.IsVisible = true;
    }

    /// <summary>
    /// Setting the status to "show" first makes the final check add district names. For example,
    /// with wards "show", districts "hide", roads "hide" and ward names "hide", the rebuild adds
    /// region, wards, then district names.
    /// </summary>
    private async void Btn_showDistrictnames_floodForecastMap_Clicked(object sender, EventArgs e)
    {
        maptype = "forecast";
        status_Districtnames = "show";
        FloodForecast_MapLayer.Sublayers.Clear();
        RainfallForecast_MapLayer.Sublayers.Clear();

        await AddDsmRegionSublayerAsync();
        if (status_wards == "show") await AddDsmWardsSublayerAsync();
        if (status_districts == "show") await AddDsmDistrictsSublayerAsync();
        if (status_roads == "show") await AddDsmRoadsSublayerAsync();
        if (status_WardNames == "show") await AddDsmWardNamesSublayerAsync();
        if (status_Districtnames == "show") await AddDsmDistrictNamesSublayerAsync();

        Btn_showDistrictnames_floodForecastMap.IsVisible = false;
        Btn_hideDistrictnames_floodForecastMap.IsVisible = true;
    }

    /// <summary>
    /// Mirrors the district-name handler for ward names: status_WardNames is "hide" before the
    /// rebuild, so the ward-names sublayer is skipped, while district names still follow
    /// status_Districtnames.
    /// </summary>
    private async void Btn_hideWardnames_floodForecastMap_Clicked(object sender, EventArgs e)
    {
        maptype = "forecast";
        status_WardNames = "hide";
        FloodForecast_MapLayer.Sublayers.Clear();
        RainfallForecast_MapLayer.Sublayers.Clear();

        await AddDsmRegionSublayerAsync();
        if (status_wards == "show") await AddDsmWardsSublayerAsync();
        if (status_districts == "show") await AddDsmDistrictsSublayerAsync();
        if (status_roads == "show") await AddDsmRoadsSublayerAsync();
        if (status_WardNames == "show") await AddDsmWardNamesSublayerAsync();
        if (status_Districtnames == "show") await AddDsmDistrictNamesSublayerAsync();

        Btn_hideWardnames_floodForecastMap.IsVisible = false;
        Btn_showWardnames_floodForecastMap.IsVisible = true;
    }

    /// <summary>
    /// With every status at "show", this rebuild adds all six sublayers in order: region, wards,
    /// districts, roads, ward names and district names.
    /// </summary>
    private async void Btn_showWardnames_floodForecastMap_Clicked(object sender, EventArgs e)
    {
        maptype = "forecast";
        status_WardNames = "show";
        FloodForecast_MapLayer.Sublayers.Clear();
        RainfallForecast_MapLayer.Sublayers.Clear();

        await AddDsmRegionSublayerAsync();
        if (status_wards == "show") await AddDsmWardsSublayerAsync();
        if (status_districts == "show") await AddDsmDistrictsSublayerAsync();
        if (status_roads == "show") await AddDsmRoadsSublayerAsync();
        if (status_WardNames == "show") await AddDsmWardNamesSublayerAsync();
        if (status_Districtnames == "show") await AddDsmDistrictNamesSublayerAsync();

        Btn_showWardnames_floodForecastMap.IsVisible = false;
        Btn_hideWardnames_floodForecastMap.IsVisible = true;
    }

    /// <summary>
    /// Only delegates to Refresh_FloodForecastMap; no sublayers are cleared here.
    /// </summary>
    private void Btn_refresh_floodForecastMap_Clicked(object sender, EventArgs e)
    {
        Refresh_FloodForecastMap();
    }

    /// <summary>
    /// Thin wrapper, so enabling and disabling always touch the same set of controls through one
    /// setter.
    /// </summary>
    private void DisableProneAreasMapControls()
    {
        SetProneAreasMapControlsEnabled(false);
    }

    private void EnableProneAreasMapControls()
    {
        SetProneAreasMapControlsEnabled(true);
    }

    /// <summary>
    /// Gives one flag to every zoom, overlay toggle, refresh, pan and centre button of the prone
    /// areas map. A control added to that map later needs a line here, or it stays usable while the
    /// rest are disabled.
    /// </summary>
    private void SetProneAreasMapControlsEnabled(bool enabled)
    {
        Btn_zoomIn_proneAreasMap.IsEnabled = enabled;
        Btn_zoomOut_proneAreasMap.IsEnabled = enabled;
        Btn_hide_districts_proneAreasMap.IsEnabled = enabled;
        Btn_showdistricts_proneAreasMap.IsEnabled = enabled;
        Btn_hideWards_proneAreasMap.IsEnabled = enabled;
        Btn_showWards_proneAreasMap.IsEnabled = enabled;
        Btn_hideRoads_proneAreasMap.IsEnabled = enabled;
        Btn_showRoads_proneAreasMap.IsEnabled = enabled;
        Btn_hideDistrictnames_proneAreasMap.IsEnabled = enabled;
        Btn_showDistrictnames_proneAreasMap.IsEnabled = enabled;
        Btn_hideWardnames_proneAreasMap.IsEnabled = enabled;
        Btn_showWardnames_proneAreasMap.IsEnabled = enabled;
        Btn_refresh_proneAreasMap.IsEnabled = enabled;
        Btn_PanUP.IsEnabled = enabled;
        Btn_PanDOWN.IsEnabled = enabled;
        Btn_Center.IsEnabled = enabled;
        Btn_PanLEFT.IsEnabled = enabled;
        Btn_PanRIGHT.IsEnabled = enabled;
        // The flag is inverted: when enabled is false the grid is input-transparent, so neither it
        // nor any of its children receives taps, including children not listed above.
        grid_ProneNavigation.InputTransparent = !enabled;
    }

    /// <summary>
    /// Map marker carrying two extra text values. RainVolume is a string, so any numeric use must
    /// parse it.
    /// </summary>
    public class CustomMarker : MapMarker
    {
        public string Name { get; set; }
        public string RainVolume { get; set; }
    }

    /// <summary>
    /// Each instance builds its own five-entry district list in the constructor, so separate
    /// instances never share a collection.
    /// </summary>
    public class ViewModel_Districts
    {
        /// <summary>
        /// ObservableCollection raises notifications when items are added or removed, so bindings
        /// see edits to the list. Assigning a new collection to this property raises nothing,
        /// because the class does not implement INotifyPropertyChanged.
        /// </summary>
        public ObservableCollection<Model_Districts> Data_Districts_Names { get; set; }

        public ViewModel_Districts()
        {
            Data_Districts_Names = new ObservableCollection<Model_Districts>
            {
                new Model_Districts("Kinondoni"),
                new Model_Districts("Ilala"),
                new Model_Districts("Temeke"),
                new Model_Districts("Ubungo"),
                new Model_Districts("Kigamboni")
            };
        }
    }

    /// <summary>
    /// Holds one district name. The constructor sets it, and the setter allows it to change later
    /// without notification.
    /// </summary>
    public class Model_Districts
    {
        public Model_Districts(string district)
        {
            District = district;
        }

        public string District { get; set; }
    }

    /// <summary>
    /// Builds the fixed ward list once per instance. The entries are in alphabetical order, which a
    /// new name should keep.
    /// </summary>
    public class ViewModel_Wards
    {
        public ObservableCollection<Model_Wards> Data_Wards_Names { get; set; }

        public ViewModel_Wards()
        {
            // Several names, such as Ilala, Temeke and Kigamboni, appear both here and in the
            // district list. The two collections are built separately and neither refers to the
            // other.
            Data_Wards_Names = new ObservableCollection<Model_Wards>
            {
                new Model_Wards("Azimio"),
                new Model_Wards("Buguruni"),
                new Model_Wards("Bunju"),
                new Model_Wards("Buza"),
                new Model_Wards("Chamazi"),
                new Model_Wards("Chang'ombe"),
                new Model_Wards("Chanika"),
                new Model_Wards("Charambe"),
                new Model_Wards("Gerezani"),
                new Model_Wards("Goba"),
                new Model_Wards("Gongolamboto"),
                new Model_Wards("Hananasifu"),
                new Model_Wards("Ilala"),
                new Model_Wards("Jangwani"),
                new Model_Wards("Kariakoo"),
                new Model_Wards("Kawe"),
                new Model_Wards("Keko"),
                new Model_Wards("Kerege"),
                new Model_Wards("Kibada"),
                new Model_Wards("Kibamba"),
                new Model_Wards("Kiburugwa"),
                new Model_Wards("Kigamboni"),
                new Model_Wards("Kigogo"),
                new Model_Wards("Kijichi"),
                new Model_Wards("Kijitonyama"),
                new Model_Wards("Kilakala"),
                new Model_Wards("Kiluvya"),
                new Model_Wards("Kimanga"),
                new Model_Wards("Kimara"),
                new Model_Wards("Kimbiji"),
                new Model_Wards("Kinondoni"),
                new Model_Wards("Kinyerezi"),
                new Model_Wards("Kipawa"),
                new Model_Wards("Kisarawe"),
                new Model_Wards("Kisarawe II"),
                new Model_Wards("Kisutu"),
                new Model_Wards("Kitunda"),
                new Model_Wards("Kivukoni"),
                new Model_Wards("Kivule"),
                new Model_Wards("Kiwalani"),
                new Model_Wards("Kunduchi"),
                new Model_Wards("Kurasini"),
                new Model_Wards("Kwembe"),
                new Model_Wards("Mabibo"),
                new Model_Wards("Mabwepande"),
                new Model_Wards("Magomeni"),
                new Model_Wards("Mailimoja"),
                new Model_Wards("Majohe"),
                new Model_Wards("Makangarawe"),
                new Model_Wards("Makongo"),
                new Model_Wards("Makuburi"),
                new Model_Wards("Makumbusho"),
                new Model_Wards("Makurumla"),
                new Model_Wards("Manzese"),
                new Model_Wards("Mbagala"),
                new Model_Wards("Mbagala Kuu"),
                new Model_Wards("Mbezi"),
                new Model_Wards("Mbezi Juu"),
                new Model_Wards("Mburahati"),
                new Model_Wards("Mbweni"),
                new Model_Wards("Mchafukoge"),
                new Model_Wards("Mchikichini"),
                new Model_Wards("Mianzini"),
                new Model_Wards("Miburani"),
                new Model_Wards("Mikocheni"),
                new Model_Wards("Mjimwema"),
                new Model_Wards("Mkuranga"),
                new Model_Wards("Msasani"),
                new Model_Wards("Msigani"),
                new Model_Wards("Msimbu"),
                new Model_Wards("Msongola"),
                new Model_Wards("Mtoni"),
                new Model_Wards("Mwananyamala"),
                new Model_Wards("Mzimuni"),
                new Model_Wards("Ndugumbi"),
                new Model_Wards("Pangani"),
                new Model_Wards("Pemba Mnazi"),
                new Model_Wards("Pugu"),
                new Model_Wards("Sandali"),
                new Model_Wards("Saranga"),
                new Model_Wards("Segerea"),
                new Model_Wards("Shungubweni"),
                new Model_Wards("Sinza"),
                new Model_Wards("Somangila"),
                new Model_Wards("Tabata"),
                new Model_Wards("Tambani"),
                new Model_Wards("Tandale"),
                new Model_Wards("Tandika"),
                new Model_Wards("Temeke"),
                new Model_Wards("Toangoma"),
                new Model_Wards("Tungi"),
                new Model_Wards("Ubungo"),
                new Model_Wards("Ukonga"),
                new Model_Wards("Upanga Magharibi"),
                new Model_Wards("Upanga Mashariki"),
                new Model_Wards("Vianzi"),
                new Model_Wards("Vijibweni"),
                new Model_Wards("Vikindu"),
                new Model_Wards("Vingunguti"),
                new Model_Wards("Wazo"),
                new Model_Wards("Yombo Vituka")
            };
        }
    }

    /// <summary>
    /// Holds one ward name, set in the constructor. The public setter lets it change afterwards
    /// without raising any notification.
    /// </summary>
    public class Model_Wards
    {
        public Model_Wards(string ward)
        {
            Ward = ward;
        }

        public string Ward { get; set; }
    }
}
