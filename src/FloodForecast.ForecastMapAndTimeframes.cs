/*
 * Handles the flood page's controls: overlay toggles, zoom and pan for the maps, and pickers for
 * the forecast interval and the discharge timeframe. Each overlay toggle writes a shared status
 * field, clears the target layers and rebuilds them through the AddDsm methods. Those methods read
 * maptype to decide which layers receive the new sublayers, so maptype must be set before the
 * rebuild starts. The pickers store the chosen option in interval, past or next. They also hide
 * the button that matches the label's current text, so the current choice is not offered again.
 */
using Syncfusion.Maui.Maps;

namespace WeatherApp
{

    public partial class FloodForecast : ContentPage
    {
        /// <summary>
        /// Hides ward names on the prone-areas map by rebuilding its whole sublayer stack without
        /// them.
        /// </summary>
        private async void Btn_hideWardnames_proneAreasMap_Clicked(object sender, EventArgs e)
        {
            // Controls stay disabled while the awaits below run, so another click cannot start a
            // second rebuild of the same layer halfway through this one.
            DisableProneAreasMapControls();
            // The AddDsm methods read maptype inside their main-thread callback; "prone" sends
            // every sublayer to FloodProneAreas_MapLayer only.
            maptype = "prone";
            // Set before the rebuild, so the ward-names check further down skips that sublayer.
            status_WardNames = "hide";

            // Clearing first matters because every visible sublayer is added again below; without
            // it the overlays would pile up in duplicate.
            FloodProneAreas_MapLayer.Sublayers.Clear();

            // The region and prone-areas sublayers are always re-added first. The optional
            // overlays follow in a fixed order, so the stack looks the same whichever toggle was
            // pressed.
            await AddDsmRegionSublayerAsync();
            await AddDsmFloodProneAreasSublayerAsync();

            if (status_wards == "show")
            {
                await AddDsmWardsSublayerAsync();
            }

            if (status_districts == "show")
            {
                await AddDsmDistrictsSublayerAsync();
            }

            if (status_roads == "show")
            {
                await AddDsmRoadsSublayerAsync();
            }

            if (status_WardNames == "show")
            {
                await AddDsmWardNamesSublayerAsync();
            }

            if (status_Districtnames == "show")
            {
                await AddDsmDistrictNamesSublayerAsync();
            }

            // The hide and show buttons swap, so only the opposite action is offered.
            Btn_hideWardnames_proneAreasMap.IsVisible = false;
            Btn_showWardnames_proneAreasMap.IsVisible = true;
            EnableProneAreasMapControls();
        }

        /// <summary>
        /// Mirror of the hide handler: sets ward names to "show" and rebuilds the prone-areas
        /// stack, so the ward-names check now passes.
        /// </summary>
        private async void Btn_showWardnames_proneAreasMap_Clicked(object sender, EventArgs e)
        {
            DisableProneAreasMapControls();
            maptype = "prone";
            status_WardNames = "show";

            FloodProneAreas_MapLayer.Sublayers.Clear();
            await AddDsmRegionSublayerAsync();
            await AddDsmFloodProneAreasSublayerAsync();

            if (status_wards == "show")
            {
                await AddDsmWardsSublayerAsync();
            }

            if (status_districts == "show")
            {
                await AddDsmDistrictsSublayerAsync();
            }

            if (status_roads == "show")
            {
                await AddDsmRoadsSublayerAsync();
            }

            if (status_WardNames == "show")
            {
                await AddDsmWardNamesSublayerAsync();
            }

            if (status_Districtnames == "show")
            {
                await AddDsmDistrictNamesSublayerAsync();
            }
            Btn_showWardnames_proneAreasMap.IsVisible = false;
            Btn_hideWardnames_proneAreasMap.IsVisible = true;
            EnableProneAreasMapControls();
        }


        /// <summary>
        /// Zooms the forecast maps in by 0.2, up to 20. Rounding to one decimal stops
        /// floating-point drift from repeated additions. For example, 19.8 + 0.2 becomes exactly
        /// 20, and the next click takes the == 20 branch, which disables zoom-in.
        /// </summary>
        private void Btn_zoomIn_floodForecastMap_Clicked(object sender, EventArgs e)
        {
            if (zoomfactor2_forecast < 20)
            {
                zoomfactor2_forecast = Math.Round(zoomfactor2_forecast + 0.2, 1);
                // The flood and rainfall forecast layers always get the same zoom level, so the
                // two maps stay aligned.
                FloodForecast_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_forecast;
                RainfallForecast_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_forecast;
                Btn_zoomOut_floodForecastMap.IsEnabled = true;
            }
            else if (zoomfactor2_forecast == 20)
            {
                FloodForecast_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_forecast;
                RainfallForecast_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_forecast;
                Btn_zoomIn_floodForecastMap.IsEnabled = false;
            }
        }

        /// <summary>
        /// Zooms out by 0.2, but never below zoomfactor1_forecast. For example, with a floor of
        /// 1.0, a level of 1.2 drops to 1.0, and the next click takes the equality branch, which
        /// disables zoom-out.
        /// </summary>
        private void Btn_zoomOut_floodForecastMap_Clicked(object sender, EventArgs e)
        {
            if (zoomfactor2_forecast > zoomfactor1_forecast)
            {
                zoomfactor2_forecast = Math.Round(zoomfactor2_forecast - 0.2, 1);
                FloodForecast_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_forecast;
                RainfallForecast_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_forecast;
                Btn_zoomIn_floodForecastMap.IsEnabled = true;
            }
            else if (zoomfactor2_forecast == zoomfactor1_forecast)
            {
                FloodForecast_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_forecast;
                RainfallForecast_MapLayer.ZoomPanBehavior.ZoomLevel = zoomfactor2_forecast;
                Btn_zoomOut_floodForecastMap.IsEnabled = false;
            }
        }

        /// <summary>
        /// Hides districts on the forecast maps. Both forecast layers are cleared and rebuilt from
        /// the region sublayer plus the overlays still marked "show". The forecast stack has no
        /// prone-areas sublayer.
        /// </summary>
        private async void Btn_hide_districts_floodForecastMap_Clicked(object sender, EventArgs e)
        {
            // "forecast" makes each AddDsm method add one sublayer to FloodForecast_MapLayer and
            // another to RainfallForecast_MapLayer.
            maptype = "forecast";
            status_districts = "hide";
            FloodForecast_MapLayer.Sublayers.Clear();
            RainfallForecast_MapLayer.Sublayers.Clear();
            await AddDsmRegionSublayerAsync();

            if (status_wards == "show")
            {
                await AddDsmWardsSublayerAsync();
            }

            if (status_districts == "show")
            {
                await AddDsmDistrictsSublayerAsync();
            }

            if (status_roads == "show")
            {
                await AddDsmRoadsSublayerAsync();
            }

            if (status_WardNames == "show")
            {
                await AddDsmWardNamesSublayerAsync();
            }

            if (status_Districtnames == "show")
            {
                await AddDsmDistrictNamesSublayerAsync();
            }

            // Swaps the district buttons, so the next click on this control shows districts again.
            Btn_hide_districts_floodForecastMap.IsVisible = false;
            Btn_showdistricts_floodForecastMap.IsVisible = true;
        }

        /// <summary>
        /// Shows districts on the forecast maps by rebuilding both layers with the district status
        /// set to "show".
        /// </summary>
        private async void Btn_showdistricts_floodForecastMap_Clicked(object sender, EventArgs e)
        {
            maptype = "forecast";
            status_districts = "show";
            FloodForecast_MapLayer.Sublayers.Clear();
            RainfallForecast_MapLayer.Sublayers.Clear();

            await AddDsmRegionSublayerAsync();

            if (status_wards == "show")
            {
                await AddDsmWardsSublayerAsync();
            }

            if (status_districts == "show")
            {
                await AddDsmDistrictsSublayerAsync();
            }

            if (status_roads == "show")
            {
                await AddDsmRoadsSublayerAsync();
            }

            if (status_WardNames == "show")
            {
                await AddDsmWardNamesSublayerAsync();
            }

            if (status_Districtnames == "show")
            {
                await AddDsmDistrictNamesSublayerAsync();
            }

            Btn_showdistricts_floodForecastMap.IsVisible = false;
            Btn_hide_districts_floodForecastMap.IsVisible = true;
        }

        /// <summary>
        /// Hides wards on the forecast maps by rebuilding both forecast layers with the ward status
        /// set to "hide".
        /// </summary>
        private async void Btn_hideWards_floodForecastMap_Clicked(object sender, EventArgs e)
        {
            maptype = "forecast";
            status_wards = "hide";

            FloodForecast_MapLayer.Sublayers.Clear();
            RainfallForecast_MapLayer.Sublayers.Clear();
            await AddDsmRegionSublayerAsync();

            if (status_wards == "show")
            {
                await AddDsmWardsSublayerAsync();
            }

            if (status_districts == "show")
            {
                await AddDsmDistrictsSublayerAsync();
            }

            if (status_roads == "show")
            {
                await AddDsmRoadsSublayerAsync();
            }

            if (status_WardNames == "show")
            {
                await AddDsmWardNamesSublayerAsync();
            }

            if (status_Districtnames == "show")
            {
                await AddDsmDistrictNamesSublayerAsync();
            }

            Btn_hideWards_floodForecastMap.IsVisible = false;
            Btn_showWards_floodForecastMap.IsVisible = true;
        }

        /// <summary>
        /// Shows wards on the forecast maps by rebuilding both forecast layers with the ward status
        /// set to "show".
        /// </summary>
        private async void Btn_showWards_floodForecastMap_Clicked(object sender, EventArgs e)
        {
            maptype = "forecast";
            status_wards = "show";

            FloodForecast_MapLayer.Sublayers.Clear();
            RainfallForecast_MapLayer.Sublayers.Clear();

            await AddDsmRegionSublayerAsync();

            if (status_wards == "show")
            {
                await AddDsmWardsSublayerAsync();
            }

            if (status_districts == "show")
            {
                await AddDsmDistrictsSublayerAsync();
            }

            if (status_roads == "show")
            {
                await AddDsmRoadsSublayerAsync();
            }

            if (status_WardNames == "show")
            {
                await AddDsmWardNamesSublayerAsync();
            }

            if (status_Districtnames == "show")
            {
                await AddDsmDistrictNamesSublayerAsync();
            }

            Btn_showWards_floodForecastMap.IsVisible = false;
            Btn_hideWards_floodForecastMap.IsVisible = true;
        }

        /// <summary>
        /// Toggles the interval picker. Opening it goes through ShowIntervalButtons so the current
        /// choice is hidden. The warning border is hidden on every tap.
        /// </summary>
        private void TapInterval_Tapped(object sender, TappedEventArgs e)
        {
            border_warning.IsVisible = false;
            if (Grid_intervals.IsVisible)
            {
                Grid_intervals.IsVisible = false;
                HideIntervalButtons();
            }
            else
            {
                Grid_intervals.IsVisible = true;
                ShowIntervalButtons();
            }
        }

        public void ShowIntervals()
        {
            Grid_intervals.IsVisible = true;
        }

        public void HideIntervals()
        {
            Grid_intervals.IsVisible = false;
        }

        /// <summary>
        /// Hides each button whose text equals Lbl_Interval. Because the checks are independent
        /// ifs, two buttons with the same text would both be hidden.
        /// </summary>
        public void CheckIntervalStatus()
        {
            if (Lbl_Interval.Text == Btn_Current.Text)
            {
                Btn_Current.IsVisible = false;
            }
            if (Lbl_Interval.Text == Btn_ThreeHrs.Text)
            {
                Btn_ThreeHrs.IsVisible = false;
            }
            if (Lbl_Interval.Text == Btn_SixHrs.Text)
            {
                Btn_SixHrs.IsVisible = false;
            }
            if (Lbl_Interval.Text == Btn_NineHrs.Text)
            {
                Btn_NineHrs.IsVisible = false;
            }
            if (Lbl_Interval.Text == Btn_TwelveHrs.Text)
            {
                Btn_TwelveHrs.IsVisible = false;
            }
            if (Lbl_Interval.Text == Btn_FifteenHrs.Text)
            {
                Btn_FifteenHrs.IsVisible = false;
            }
            if (Lbl_Interval.Text == Btn_EighteenHrs.Text)
            {
                Btn_EighteenHrs.IsVisible = false;
            }
            if (Lbl_Interval.Text == Btn_TwentyOneHrs.Text)
            {
                Btn_TwentyOneHrs.IsVisible = false;
            }
            if (Lbl_Interval.Text == Btn_TwentyFourHrs.Text)
            {
                Btn_TwentyFourHrs.IsVisible = false;
            }
        }

        /// <summary>
        /// The order matters: every button is made visible first, and only then is the selected one
        /// hidden. Calling CheckIntervalStatus alone would never bring back a button hidden by an
        /// earlier choice.
        /// </summary>
        public void ShowIntervalButtons()
        {
            Btn_ThreeHrs.IsVisible = true;
            Btn_SixHrs.IsVisible = true;
            Btn_NineHrs.IsVisible = true;
            Btn_TwelveHrs.IsVisible = true;
            Btn_FifteenHrs.IsVisible = true;
            Btn_EighteenHrs.IsVisible = true;
            Btn_TwentyOneHrs.IsVisible = true;
            Btn_TwentyFourHrs.IsVisible = true;
            Btn_Current.IsVisible = true;
            Grid_intervals.IsVisible = true;
            CheckIntervalStatus();
        }

        /// <summary>
        /// Closes the picker and the warning together. Each interval button calls this after
        /// updating the label.
        /// </summary>
        public void HideIntervalButtons()
        {
            border_warning.IsVisible = false;
            Grid_intervals.IsVisible = false;
        }

        /// <summary>
        /// interval is 0 for Current and 1 to 8 for the other buttons in the order declared below.
        /// The label takes the button text, which CheckIntervalStatus later compares against.
        /// </summary>
        private void Btn_Current_Clicked(object sender, EventArgs e)
        {
            Lbl_Interval.Text = Btn_Current.Text;
            HideIntervalButtons();
            interval = 0;
        }

        /// <summary>
        /// Same pattern with interval = 1; the handlers below continue the count up to 8.
        /// </summary>
        private void Btn_ThreeHrs_Clicked(object sender, EventArgs e)
        {
            Lbl_Interval.Text = Btn_ThreeHrs.Text;
            HideIntervalButtons();
            interval = 1;
        }

        private void Btn_SixHrs_Clicked(object sender, EventArgs e)
        {
            Lbl_Interval.Text = Btn_SixHrs.Text;
            HideIntervalButtons();
            interval = 2;
        }

        private void Btn_NineHrs_Clicked(object sender, EventArgs e)
        {
            Lbl_Interval.Text = Btn_NineHrs.Text;
            HideIntervalButtons();
            interval = 3;
        }

        private void Btn_TwelveHrs_Clicked(object sender, EventArgs e)
        {
            Lbl_Interval.Text = Btn_TwelveHrs.Text;
            HideIntervalButtons();
            interval = 4;
        }

        private void Btn_FifteenHrs_Clicked(object sender, EventArgs e)
        {
            Lbl_Interval.Text = Btn_FifteenHrs.Text;
            HideIntervalButtons();
            interval = 5;
        }

        private void Btn_EighteenHrs_Clicked(object sender, EventArgs e)
        {
            Lbl_Interval.Text = Btn_EighteenHrs.Text;
            HideIntervalButtons();
            interval = 6;
        }



        private void Btn_TwentyOneHrs_Clicked(object sender, EventArgs e)
        {
            Lbl_Interval.Text = Btn_TwentyOneHrs.Text;
            HideIntervalButtons();
            interval = 7;
        }

        private void Btn_TwentyFourHrs_Clicked(object sender, EventArgs e)
        {
            Lbl_Interval.Text = Btn_TwentyFourHrs.Text;
            HideIntervalButtons();
            interval = 8;
        }

        /// <summary>
        /// Scrolls back one page. Each page is the header width plus a 10-unit gap. With a width of
        /// 300, a page is 310; ScrollX 700 gives index 2 at 620, the 80-unit remainder exceeds 1,
        /// and the view snaps back to 620. From ScrollX 620 itself, the remainder is 0, so it moves
        /// to index 1 at 310.
        /// </summary>
        private async void Btn_ScrollLeft_Clicked(object sender, EventArgs e)
        {
            double pageWidth = Weather_trends_header.Width;
            double borderOffset = 10; // This is the offset between each item.
            double itemWidthWithOffset = pageWidth + borderOffset;
            double currentPosition = MainScrollView.ScrollX;
            int currentPageIndex = (int)(currentPosition / itemWidthWithOffset);
            double currentPagePosition = currentPageIndex * itemWidthWithOffset;

            int previousPageIndex;
            // The 1-unit tolerance treats a position within a unit of a page start as aligned, so
            // tiny leftover offsets still move back a full page.
            if (currentPosition - currentPagePosition > 1)
            {
                previousPageIndex = currentPageIndex;
            }
            else
            {
                // Math.Max keeps the index at 0 when already on the first page.
                previousPageIndex = Math.Max(currentPageIndex - 1, 0);
            }

            double previousPagePosition = previousPageIndex * itemWidthWithOffset;
            await MainScrollView.ScrollToAsync(previousPagePosition, 0, true);
        }

        /// <summary>
        /// Scrolls to the page after the one containing ScrollX. With 310-unit pages, ScrollX 700
        /// floors to 2, plus 1 gives 3, so the target is 930, but only if there are more than 3
        /// Border children.
        /// </summary>
        private async void Btn_ScrollRight_Clicked(object sender, EventArgs e)
        {
            double pageWidth = Weather_trends_header.Width;
            double borderOffset = 10; // 10 is the spacing you want between pages
            double itemWidthWithOffset = pageWidth + borderOffset;

            int currentPageIndex = (int)Math.Floor(MainScrollView.ScrollX / itemWidthWithOffset) + 1;

            // The page count is the number of Border children in BordersContainer, so other child
            // types do not count as pages.
            int totalPages = BordersContainer.Children.OfType<Border>().Count();

            if (currentPageIndex < totalPages)
            {
                double nextPagePosition = currentPageIndex * itemWidthWithOffset;
                await MainScrollView.ScrollToAsync(nextPagePosition, 0, true);
            }
        }

        /// <summary>
        /// Opening the discharge inputs also closes both timeframe pickers, so they never remain
        /// open behind the inputs.
        /// </summary>
        private void Btn_ExpandDischargeTimeframe_Clicked(object sender, EventArgs e)
        {
            Btn_ExpandDischargeTimeframe.IsVisible = false;
            Btn_CollapseDischargeTimeframe.IsVisible = true;

            Grid_HistoryTimeframe.IsVisible = false;
            Grid_ForecastTimeframe.IsVisible = false;
            GridDischargeTimeframeInputs.IsVisible = true;
        }

        /// <summary>
        /// Collapsing calls FetchAndDisplay_RiverDischargeData first, so closing the inputs starts
        /// a new fetch before the panel hides.
        /// </summary>
        private void Btn_CollapseDischargeTimeframe_Clicked(object sender, EventArgs e)
        {
            this.FetchAndDisplay_RiverDischargeData();
            Btn_CollapseDischargeTimeframe.IsVisible = false;
            Btn_ExpandDischargeTimeframe.IsVisible = true;
            GridDischargeTimeframeInputs.IsVisible = false;
        }

        /// <summary>
        /// Toggles the history picker. Only the opening path calls ShowHistoryButtons, which hides
        /// the current selection.
        /// </summary>
        private void Tap_History_Tapped(object sender, TappedEventArgs e)
        {
            if (Grid_HistoryTimeframe.IsVisible)
            {
                Grid_HistoryTimeframe.IsVisible = false;
            }
            else
            {
                Grid_HistoryTimeframe.IsVisible = true;
                ShowHistoryButtons();
            }
        }

        /// <summary>
        /// past is set to 7, 14, 21, 30, 60 or 90 by the handlers in this group. Each one closes
        /// the picker after copying its text to Lbl_History.
        /// </summary>
        private void Btn_PrevOneWeek_Clicked(object sender, EventArgs e)
        {
            Lbl_History.Text = Btn_PrevOneWeek.Text;
            Grid_HistoryTimeframe.IsVisible = false;
            past = 7;
        }

        private void Btn_PrevTwoWeeks_Clicked(object sender, EventArgs e)
        {
            Lbl_History.Text = Btn_PrevTwoWeeks.Text;
            Grid_HistoryTimeframe.IsVisible = false;
            past = 14;
        }

        private void Btn_PrevThreeWeeks_Clicked(object sender, EventArgs e)
        {
            Lbl_History.Text = Btn_PrevThreeWeeks.Text;
            Grid_HistoryTimeframe.IsVisible = false;
            past = 21;
        }

        private void Btn_PrevOneMonth_Clicked(object sender, EventArgs e)
        {
            Lbl_History.Text = Btn_PrevOneMonth.Text;
            Grid_HistoryTimeframe.IsVisible = false;
            past = 30;
        }

        private void Btn_PrevTwoMonths_Clicked(object sender, EventArgs e)
        {
            Lbl_History.Text = Btn_PrevTwoMonths.Text;
            Grid_HistoryTimeframe.IsVisible = false;
            past = 60;
        }

        private void Btn_PrevThreeMonths_Clicked(object sender, EventArgs e)
        {
            Lbl_History.Text = Btn_PrevThreeMonths.Text;
            Grid_HistoryTimeframe.IsVisible = false;
            past = 90;
        }

        /// <summary>
        /// Hides each history button whose text matches Lbl_History. ShowHistoryButtons calls this
        /// after making every button visible.
        /// </summary>
        public void CheckHistoryStatus()
        {
            if (Lbl_History.Text == Btn_PrevOneWeek.Text)
            {
                Btn_PrevOneWeek.IsVisible = false;
            }
            if (Lbl_History.Text == Btn_PrevTwoWeeks.Text)
            {
                Btn_PrevTwoWeeks.IsVisible = false;
            }
            if (Lbl_History.Text == Btn_PrevThreeWeeks.Text)
            {
                Btn_PrevThreeWeeks.IsVisible = false;
            }
            if (Lbl_History.Text == Btn_PrevOneMonth.Text)
            {
                Btn_PrevOneMonth.IsVisible = false;
            }
            if (Lbl_History.Text == Btn_PrevTwoMonths.Text)
            {
                Btn_PrevTwoMonths.IsVisible = false;
            }
            if (Lbl_History.Text == Btn_PrevThreeMonths.Text)
            {
                Btn_PrevThreeMonths.IsVisible = false;
            }
        }

        public void ShowHistoryButtons()
        {
            Btn_PrevOneWeek.IsVisible = true;
            Btn_PrevTwoWeeks.IsVisible = true;
            Btn_PrevThreeWeeks.IsVisible = true;
            Btn_PrevOneMonth.IsVisible = true;
            Btn_PrevTwoMonths.IsVisible = true;
            Btn_PrevThreeMonths.IsVisible = true;
            Grid_HistoryTimeframe.IsVisible = true;
            CheckHistoryStatus();
        }

        /// <summary>
        /// Toggles the forecast picker the same way as the history picker.
        /// </summary>
        private void Tap_Forecast_Tapped(object sender, TappedEventArgs e)
        {
            if (Grid_ForecastTimeframe.IsVisible)
            {
                Grid_ForecastTimeframe.IsVisible = false;
            }
            else
            {
                Grid_ForecastTimeframe.IsVisible = true;
                ShowForecastButtons();
            }
        }

        /// <summary>
        /// next is set to 7, 14, 21, 30, 60, 90 or 180 by the handlers in this group. Lbl_Forecast
        /// holds the matching text.
        /// </summary>
        private void Btn_NextOneWeek_Clicked(object sender, EventArgs e)
        {
            Lbl_Forecast.Text = Btn_NextOneWeek.Text;
            Grid_ForecastTimeframe.IsVisible = false;
            next = 7;
        }

        private void Btn_NextTwoWeeks_Clicked(object sender, EventArgs e)
        {
            Lbl_Forecast.Text = Btn_NextTwoWeeks.Text;
            Grid_ForecastTimeframe.IsVisible = false;
            next = 14;
        }

        private void Btn_NextThreeWeeks_Clicked(object sender, EventArgs e)
        {
            Lbl_Forecast.Text = Btn_NextThreeWeeks.Text;
            Grid_ForecastTimeframe.IsVisible = false;
            next = 21;
        }

        private void Btn_NextOneMonth_Clicked(object sender, EventArgs e)
        {
            Lbl_Forecast.Text = Btn_NextOneMonth.Text;
            Grid_ForecastTimeframe.IsVisible = false;
            next = 30;
        }

        private void Btn_NextTwoMonths_Clicked(object sender, EventArgs e)
        {
            Lbl_Forecast.Text = Btn_NextTwoMonths.Text;
            Grid_ForecastTimeframe.IsVisible = false;
            next = 60;
        }

        private void Btn_NextThreeMonths_Clicked(object sender, EventArgs e)
        {
            Lbl_Forecast.Text = Btn_NextThreeMonths.Text;
            Grid_ForecastTimeframe.IsVisible = false;
            next = 90;
        }

        private void Btn_NextSixMonths_Clicked(object sender, EventArgs e)
        {
            Lbl_Forecast.Text = Btn_NextSixMonths.Text;
            Grid_ForecastTimeframe.IsVisible = false;
            next = 180;
        }

        /// <summary>
        /// Hides each forecast button whose text matches Lbl_Forecast, so the current choice is not
        /// offered again.
        /// </summary>
        public void CheckForecastStatus()
        {
            if (Lbl_Forecast.Text == Btn_NextOneWeek.Text)
            {
                Btn_NextOneWeek.IsVisible = false;
            }
            if (Lbl_Forecast.Text == Btn_NextTwoWeeks.Text)
            {
                Btn_NextTwoWeeks.IsVisible = false;
            }
            if (Lbl_Forecast.Text == Btn_NextThreeWeeks.Text)
            {
                Btn_NextThreeWeeks.IsVisible = false;
            }
            if (Lbl_Forecast.Text == Btn_NextOneMonth.Text)
            {
                Btn_NextOneMonth.IsVisible = false;
            }
            if (Lbl_Forecast.Text == Btn_NextTwoMonths.Text)
            {
                Btn_NextTwoMonths.IsVisible = false;
            }
            if (Lbl_Forecast.Text == Btn_NextThreeMonths.Text)
            {
                Btn_NextThreeMonths.IsVisible = false;
            }
            if (Lbl_Forecast.Text == Btn_NextSixMonths.Text)
            {
                Btn_NextSixMonths.IsVisible = false;
            }
        }

        public void ShowForecastButtons()
        {
            Btn_NextOneWeek.IsVisible = true;
            Btn_NextTwoWeeks.IsVisible = true;
            Btn_NextThreeWeeks.IsVisible = true;
            Btn_NextOneMonth.IsVisible = true;
            Btn_NextTwoMonths.IsVisible = true;
            Btn_NextThreeMonths.IsVisible = true;
            Btn_NextSixMonths.IsVisible = true;
            Grid_ForecastTimeframe.IsVisible = true;
            CheckForecastStatus();
        }

        /// <summary>
        /// Moves the prone-areas map center 0.05 degrees north. This handler waits one second
        /// before re-enabling the controls; the other pan buttons re-enable them at once.
        /// </summary>
        private async void Btn_PanUP_Clicked(object sender, EventArgs e)
        {
            DisableProneAreasMapControls();
            MapLatLng currentCenter = FloodProneAreas_MapLayer.Center;
            double new_Lat = currentCenter.Latitude + 0.05;
            double new_Lon = currentCenter.Longitude;
            FloodProneAreas_MapLayer.Center = new MapLatLng(new_Lat, new_Lon);
            await Task.Delay(1000);
            EnableProneAreasMapControls();
        }

        /// <summary>
        /// Moves the center 0.05 degrees south; latitude is changed directly, with no bound
        /// applied.
        /// </summary>
        private void Btn_PanDOWN_Clicked(object sender, EventArgs e)
        {
            DisableProneAreasMapControls();
            MapLatLng currentCenter = FloodProneAreas_MapLayer.Center;
            double new_Lat = currentCenter.Latitude - 0.05;
            double new_Lon = currentCenter.Longitude;

            FloodProneAreas_MapLayer.Center = new MapLatLng(new_Lat, new_Lon);
            EnableProneAreasMapControls();
        }

        /// <summary>
        /// Resets the center to the same fixed point that Refresh_FloodProneAreasMap uses. Zoom is
        /// left unchanged.
        /// </summary>
        private void Btn_Center_Clicked(object sender, EventArgs e)
        {
            DisableProneAreasMapControls();
            FloodProneAreas_MapLayer.Center = new MapLatLng(-6.864432, 39.281638);
            EnableProneAreasMapControls();
        }

        /// <summary>
        /// Left and right change only longitude, in steps of 0.05 degrees.
        /// </summary>
        private void Btn_PanLEFT_Clicked(object sender, EventArgs e)
        {
            DisableProneAreasMapControls();
            MapLatLng currentCenter = FloodProneAreas_MapLayer.Center;
            double new_Lat = currentCenter.Latitude;
            double new_Lon = currentCenter.Longitude - 0.05;
            FloodProneAreas_MapLayer.Center = new MapLatLng(new_Lat, new_Lon);
            EnableProneAreasMapControls();
        }

        private void Btn_PanRIGHT_Clicked(object sender, EventArgs e)
        {
            DisableProneAreasMapControls();
            MapLatLng currentCenter = FloodProneAreas_MapLayer.Center;
            double new_Lat = currentCenter.Latitude;
            double new_Lon = currentCenter.Longitude + 0.05;
            FloodProneAreas_MapLayer.Center = new MapLatLng(new_Lat, new_Lon);
            EnableProneAreasMapControls();
        }

        /// <summary>
        /// Hides roads on the forecast maps by rebuilding both forecast layers without the roads
        /// sublayer.
        /// </summary>
        private async void Btn_hideRoads_floodForecastMap_Clicked(object sender, EventArgs e)
        {
            maptype = "forecast";
            status_roads = "hide";

            FloodForecast_MapLayer.Sublayers.Clear();
            RainfallForecast_MapLayer.Sublayers.Clear();
            await AddDsmRegionSublayerAsync();

            if (status_wards == "show")
            {
                await AddDsmWardsSublayerAsync();
            }

            if (status_districts == "show")
            {
                await AddDsmDistrictsSublayerAsync();
            }

            if (status_roads == "show")
            {
                await AddDsmRoadsSublayerAsync();
            }

            if (status_WardNames == "show")
            {
                await AddDsmWardNamesSublayerAsync();
            }

            if (status_Districtnames == "show")
            {
                await AddDsmDistrictNamesSublayerAsync();
            }

            Btn_hideRoads_floodForecastMap.IsVisible = false;
            Btn_showRoads_floodForecastMap.IsVisible = true;
        }

        /// <summary>
        /// Shows roads on the forecast maps. They are added after wards and districts, in the fixed
        /// rebuild order.
        /// </summary>
        private async void Btn_showRoads_floodForecastMap_Clicked(object sender, EventArgs e)
        {
            maptype = "forecast";
            status_roads = "show";

            FloodForecast_MapLayer.Sublayers.Clear();
            RainfallForecast_MapLayer.Sublayers.Clear();

            await AddDsmRegionSublayerAsync();

            if (status_wards == "show")
            {
                await AddDsmWardsSublayerAsync();
            }

            if (status_districts == "show")
            {
                await AddDsmDistrictsSublayerAsync();
            }

            if (status_roads == "show")
            {
                await AddDsmRoadsSublayerAsync();
            }

            if (status_WardNames == "show")
            {
                await AddDsmWardNamesSublayerAsync();
            }

            if (status_Districtnames == "show")
            {
                await AddDsmDistrictNamesSublayerAsync();
            }

            Btn_showRoads_floodForecastMap.IsVisible = false;
            Btn_hideRoads_floodForecastMap.IsVisible = true;
        }

    }
}
