/*
 * Code-behind for the map content view: it passes a SearchModel to the inner mapView control,
 * registers MapHelper.Me for "fetchpin" messages that load pins near a sent position, and handles
 * the map's buttons. The zoom-out handler changes MapHelper's density and radius and then redraws
 * the pins. A pin tap fills RedirectPageNotification's static fields and MapHelper.selectedPin
 * before a popup command is handed on. Buttons MI_1 to MI_5 form a group: each handler sets its
 * map type, tints its own button and grays the other five, while MI_6 is tinted only through
 * Set_Button_Maile.
 */
using System;
using System.Windows.Input;
using Microsoft.AppCenter.Crashes;
using FENVORIO.IServices;
using FENVORIO.Models;
using FENVORIO.Services;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;

namespace FENVORIO.Views
{
    public partial class MapView : ContentView
    {
        /// <summary>
        /// Write-only: the value goes straight to the inner mapView, and this view keeps no copy of
        /// its own.
        /// </summary>
        public SearchModel SearchList { set => mapView.SearchList = value; }
        public MapView(SearchModel searchResponse)
        {
            InitializeComponent();
            mapView.SearchList = searchResponse;
            // Removing any earlier subscription first keeps MapHelper.Me registered once, so
            // building another MapView doesn't make each "fetchpin" message fetch pins twice.
            MessagingCenter.Unsubscribe<FetchPins>(MapHelper.Me, "fetchpin");
            // The subscription is keyed to MapHelper.Me rather than this view; the handler turns
            // the message's latitude and longitude into a Position and fetches pins near it.
            MessagingCenter.Subscribe<FetchPins>(MapHelper.Me, "fetchpin", fetchPins => MapHelper.Me.FetchPinsNear(new Position(fetchPins.latitude, fetchPins.longitude)));
            // Connectivity is checked once, at construction; if the connection drops later,
            // nothing here sets the warning command.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                NoInternet();
            }
        }

        /// <summary>
        /// Skips InitializeComponent, so an instance built this way has none of the XAML controls
        /// the handlers below use.
        /// </summary>
        public MapView()
        {
        }

        /// <summary>
        /// Each tap on the information control pushes a new NoInternetPopupView onto the main
        /// page's popup stack.
        /// </summary>
        private void NoInternet() => TapInformationRecognizer.Command = new Command(async () => await Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetPopupView()));

        #region  Buttons Function

        /* Increase Pin Density By Two Blocks */
        private async void Zoom_Tapped(object sender, EventArgs e) => UtilityMethods.MoveMapPinsIntoDisplay(await Application.Current.MainPage.DisplayAlert("Found more results?", "Increase the current radius by a factor of two.", "Yes", "Cancel"));

        /*Decrease Pin Density By Two Blocks */
        private async void ZoomOut_Tapped(object sender, EventArgs e)
        {
            // Zooming out needs SearchModel.CurrentRadius above 2; at 2 or below only an alert is
            // shown and no map state changes.
            if (SearchModel.CurrentRadius > 2)
            {
                // Example: Density 6 and RadiusDistance 8 become 4 and 4, then the current pins
                // are removed before all pins are listed again and the portal areas are set up
                // anew.
                MapHelper.Density -= 2;
                MapHelper.Me.RadiusDistance /= 2;
                MapHelper.Me.RemovePins();
                MapHelper.ListAllPinOnMap();

                MapHelper.SetUpPortalAreas();
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert("Invalid", "There are currently not enough pins to lower the assessment radius. Pins Remaining: " + SearchModel.CurrentRadius, "Cancel");
            }
        }

        /* This button shows the current location on the map */
        public async void CurrentLocation_Tapped(object sender, EventArgs e)
        {
            // The handler awaits nothing, so the try catches only what SetUpUserCurrentLocation
            // throws before it returns, reporting it to App Center instead of letting it escape
            // the event handler.
            try
            {
                MapHelper.Me.SetUpUserCurrentLocation();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        #endregion Buttons Function

        private void TapLocationRecognizer_Clicked(object sender, TapEventArgs e)
        {
            // Direct cast: a tapped pin that isn't a SexOffenderWebPin throws InvalidCastException
            // here.
            var pin = (SexOffenderWebPin)e.MapPin;
            // Kept for later pages; ProfileDetailsPage reads MapHelper.selectedPin when an
            // offender's image equals the null-image marker.
            MapHelper.selectedPin = pin;
            // The popup is created with no arguments, so these static fields are how the pin's
            // image, label and link reach it; they must be set before it is built.
            RedirectPageNotification.ImageCircleUrl = pin.WebImage;
            RedirectPageNotification.Name = pin.Label;
            RedirectPageNotification.PageURI = pin.OffenderUri;
            // The popup-pushing command goes in as the parameter of whatever Command the
            // recognizer already holds; this method does not push the popup itself.
            TapLocationRecognizer.CommandParameter = new Command(async () => await Application.Current.MainPage.Navigation.PushPopupAsync(new RedirectPageNotification()));
            TapLocationRecognizer.Command.Execute(TapLocationRecognizer.CommandParameter);
        }

        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            // Passes the pleaseWaitPopup element to UtilityMethods.ShowerPopupVisibility.
            UtilityMethods.ShowerPopupVisibility(pleaseWaitPopup);
        }

        #region Map Reset Functions

        private void MI_1_Button_Clicked(object sender, EventArgs e)
        {
            // Both branches do the same work, so a tap always selects Street, even when it is
            // already active, and gives MI_1_Button the #9da55c tint while the other five turn
            // gray.
            switch (mapView.SearchMap.MapType)
            {
                case MapType.Street:
                    mapView.SearchMap.MapType = MapType.Street;
                    MI_1_Button.BackgroundColor = Color.FromHex("#9da55c");
                    MI_6_Button.BackgroundColor = Color.Gray;
                    MI_2_Button.BackgroundColor = Color.Gray;
                    MI_3_Button.BackgroundColor = Color.Gray;
                    MI_4_Button.BackgroundColor = Color.Gray;
                    MI_5_Button.BackgroundColor = Color.Gray;
                    break;

                default:
                    mapView.SearchMap.MapType = MapType.Street;
                    MI_1_Button.BackgroundColor = Color.FromHex("#9da55c");
                    MI_6_Button.BackgroundColor = Color.Gray;
                    MI_2_Button.BackgroundColor = Color.Gray;
                    MI_3_Button.BackgroundColor = Color.Gray;
                    MI_4_Button.BackgroundColor = Color.Gray;
                    MI_5_Button.BackgroundColor = Color.Gray;
                    break;
            }
        }

        private void MI_2_Button_Clicked(object sender, EventArgs e)
        {
            // Whatever the current type, Hybrid is set and only MI_2_Button keeps the tint.
            switch (mapView.SearchMap.MapType)
            {
                case MapType.Hybrid:
                    mapView.SearchMap.MapType = MapType.Hybrid;
                    MI_2_Button.BackgroundColor = Color.FromHex("#9da55c");
                    MI_6_Button.BackgroundColor = Color.Gray;
                    MI_3_Button.BackgroundColor = Color.Gray;
                    MI_4_Button.BackgroundColor = Color.Gray;
                    MI_5_Button.BackgroundColor = Color.Gray;
                    MI_1_Button.BackgroundColor = Color.Gray;
                    break;

                default:
                    mapView.SearchMap.MapType = MapType.Hybrid;
                    MI_2_Button.BackgroundColor = Color.FromHex("#9da55c");
                    MI_6_Button.BackgroundColor = Color.Gray;
                    MI_3_Button.BackgroundColor = Color.Gray;
                    MI_4_Button.BackgroundColor = Color.Gray;
                    MI_5_Button.BackgroundColor = Color.Gray;
                    MI_1_Button.BackgroundColor = Color.Gray;
                    break;
            }
        }

        private void MI_3_Button_Clicked(object sender, EventArgs e)
        {
            // Satellite is set unconditionally, and graying the other five keeps a single
            // highlighted button.
            switch (mapView.SearchMap.MapType)
            {
                case MapType.Satellite:
                    mapView.SearchMap.MapType = MapType.Satellite;
                    MI_3_Button.BackgroundColor = Color.FromHex("#9da55c");
                    MI_6_Button.BackgroundColor = Color.Gray;
                    MI_2_Button.BackgroundColor = Color.Gray;
                    MI_4_Button.BackgroundColor = Color.Gray;
                    MI_5_Button.BackgroundColor = Color.Gray;
                    MI_1_Button.BackgroundColor = Color.Gray;
                    break;

                default:
                    mapView.SearchMap.MapType = MapType.Satellite;
                    MI_3_Button.BackgroundColor = Color.FromHex("#9da55c");
                    MI_6_Button.BackgroundColor = Color.Gray;
                    MI_2_Button.BackgroundColor = Color.Gray;
                    MI_4_Button.BackgroundColor = Color.Gray;
                    MI_5_Button.BackgroundColor = Color.Gray;
                    MI_1_Button.BackgroundColor = Color.Gray;
                    break;
            }
        }

        private void MI_4_Button_Clicked(object sender, EventArgs e)
        {
            // Terrain is chosen in either branch, with MI_4_Button tinted.
            switch (mapView.SearchMap.MapType)
            {
                case MapType.Terrain:
                    {
                        mapView.SearchMap.MapType = MapType.Terrain;
                        MI_4_Button.BackgroundColor = Color.FromHex("#9da55c");
                        MI_6_Button.BackgroundColor = Color.Gray;
                        MI_2_Button.BackgroundColor = Color.Gray;
                        MI_3_Button.BackgroundColor = Color.Gray;
                        MI_5_Button.BackgroundColor = Color.Gray;
                        MI_1_Button.BackgroundColor = Color.Gray;
                        break;
                    }

                default:
                    {
                        mapView.SearchMap.MapType = MapType.Terrain;
                        MI_4_Button.BackgroundColor = Color.FromHex("#9da55c");
                        MI_6_Button.BackgroundColor = Color.Gray;
                        MI_2_Button.BackgroundColor = Color.Gray;
                        MI_3_Button.BackgroundColor = Color.Gray;
                        MI_5_Button.BackgroundColor = Color.Gray;
                        MI_1_Button.BackgroundColor = Color.Gray;
                        break;
                    }
            }
        }

        private void MI_5_Button_Clicked(object sender, EventArgs e)
        {
            // MapType.None is selected in either branch, and MI_5_Button gets the tint.
            switch (mapView.SearchMap.MapType)
            {
                case MapType.None:
                    mapView.SearchMap.MapType = MapType.None;
                    MI_5_Button.BackgroundColor = Color.FromHex("#9da55c");
                    MI_6_Button.BackgroundColor = Color.Gray;
                    MI_2_Button.BackgroundColor = Color.Gray;
                    MI_3_Button.BackgroundColor = Color.Gray;
                    MI_4_Button.BackgroundColor = Color.Gray;
                    MI_1_Button.BackgroundColor = Color.Gray;
                    break;

                default:
                    mapView.SearchMap.MapType = MapType.None;
                    MI_5_Button.BackgroundColor = Color.FromHex("#9da55c");
                    MI_6_Button.BackgroundColor = Color.Gray;
                    MI_2_Button.BackgroundColor = Color.Gray;
                    MI_3_Button.BackgroundColor = Color.Gray;
                    MI_4_Button.BackgroundColor = Color.Gray;
                    MI_1_Button.BackgroundColor = Color.Gray;
                    break;
            }
        }

        /* This is just a control method that allows me display a color a button to the user
         * (Param1:string) */
        public void Set_Button_Maile(string Value)
        {
            // Only the exact, case-sensitive value "Mali" tints MI_6_Button; any other value, null
            // included, changes nothing, and the other five buttons keep their colors.
            switch (Value)
            {
                case "Mali":
                    MI_6_Button.BackgroundColor = Color.FromHex("#9da55c");
                    break;
            }
        }

        #endregion Map Reset Functions
    }
}
