/*
 * Tests the Home tab map and its iOS renderer after a name search for Halloran: centring, the
 * saved location, pins, map types, zooming, current location, pin selection and the info button.
 * Each test gets the map through Map, which sets SearchModel.CurrentRadius before the Home tab
 * opens. Native reads the MKMapView behind the CustomMapRenderer on the main thread.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FENVORIO.iOS.Layout;
using FENVORIO.iOS.Renderer;
using FENVORIO.Models;
using FENVORIO.Views;
using MapKit;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Platform.iOS;
using Xunit;

namespace FENVORIO.Tests
{
    public class MapTests
    {
        // The Home tab's map after a search for Halloran, around Halloran's first location, with a radius in miles.
        static MyMap Map(double radius)
        {
            Phone.SearchByName("Halloran");
            Phone.Input("back");
            SearchModel.CurrentRadius = radius;
            Phone.Input("tap HomeTab");
            return Phone.Find<MyMap>("mapView");
        }

        static MKMapView Native(MyMap map) => Phone.Get(() => ((CustomMapRenderer)Platform.GetRenderer(map)).Control as MKMapView);

        [Fact]
        public async Task RendererCentresOnTheResultsSavesTheSpotAndPinsEachResultLocationAndTheOffendersNearIt()
        {
            FetchPins sent = null;
            // The subscription is held only while the map is built, to catch the fetchpin message
            // that carries its centre.
            MessagingCenter.Subscribe<FetchPins>(this, "fetchpin", fetchPins => sent = fetchPins);
            var map = Map(5);
            MessagingCenter.Unsubscribe<FetchPins>(this, "fetchpin");
            Assert.Equal((39.799, -89.644), (sent.latitude, sent.longitude));
            Assert.Equal((39.799, -89.644), (Native(map).CenterCoordinate.Latitude, Native(map).CenterCoordinate.Longitude));
            // The centre is also kept in secure storage as a JSON pair of latitude and longitude.
            Assert.Equal("[39.799,-89.644]", await SecureStorage.GetAsync("location"));
            Phone.Until(() => map.Pins.Count == 4);
            // At radius 5 there are four pins: Halloran's two locations and two other offenders
            // near them. The labels are sorted for the comparison.
            Assert.Equal(new[] { "Curtis Lee Quimby", "Denise Marie Pettigrew", "Walter James Halloran", "Walter James Halloran" }, map.Pins.Select(p => p.Label).OrderBy(l => l));
            // Each native annotation's view carries the offender whose full name is that
            // annotation's title.
            Phone.Until(() => Native(map).Annotations.All(a => ((CustomMKAnnotationView)Native(map).ViewForAnnotation(a)).Offender.Full_Name == a.Title));
        }

        [Fact]
        public void MapTypeButtonsSetTheTypeAndColourTheChosenButton()
        {
            var map = Map(5);
            // Buttons 1 to 5 give Street, Hybrid, Satellite, Terrain and None. The last step taps
            // 1, which ends on Street.
            foreach (var (button, type) in new[] { (2, MapType.Hybrid), (3, MapType.Satellite), (4, MapType.Terrain), (5, MapType.None), (1, MapType.Street) })
            {
                Phone.Input($"tap MI_{button}_Button");
                Assert.Equal(type, map.MapType);
                Assert.Equal(Color.FromHex("#9da55c"), Phone.Find<Button>($"MI_{button}_Button").BackgroundColor);
                // button % 5 + 1 is the next button round the row (2 gives 3, 5 gives 1). That
                // button was not just tapped, so it must be grey.
                Assert.Equal(Color.Gray, Phone.Find<Button>($"MI_{button % 5 + 1}_Button").BackgroundColor);
            }
        }

        [Fact]
        public void ZoomWithYesDoublesTheRadiusAndPinsTheOffendersWithinItAndZoomOutHalvesItDownToTwo()
        {
            var map = Map(20);
            Phone.Input("tap Zoom");
            // Answering no to the zoom question leaves the radius at 20.
            Phone.Input("no");
            Assert.Equal(20, SearchModel.CurrentRadius);
            Phone.Input("tap Zoom");
            Phone.Input("yes");
            // Yes doubles 20 to 40 miles. Seven offenders fall inside, and the visible region's
            // radius rounds to 40.
            Phone.Until(() => map.Pins.Count == 7 && Math.Round(map.VisibleRegion.Radius.Miles) == 40);
            SearchModel.CurrentRadius = 4;
            // Zoom out halves 4 to 2, and the visible region follows.
            Phone.Input("tap ZoomOut");
            Phone.Until(() => SearchModel.CurrentRadius == 2 && Math.Round(map.VisibleRegion.Radius.Miles) == 2 && map.Pins.Count == 7);
            // At 2 a further zoom out does not halve the radius: an alert with the pin count shows
            // and the radius stays 2.
            Phone.Input("tap ZoomOut");
            Phone.Until(() => Phone.Alert("Pins Remaining: 2"));
            Assert.Equal(2, SearchModel.CurrentRadius);
        }

        [Fact]
        public void CurrentLocationAsksForLocationPermissionThenMovesTheNativeMapToTheDevice()
        {
            var map = Map(5);
            var old = Native(map);
            // The renderer is detached from the map before the Home tab opens again. The last
            // assertion shows that the old native map keeps the search centre.
            Phone.Do(() => Platform.GetRenderer(map).SetElement(null));
            Phone.Input("tap HomeTab");
            map = Phone.Find<MyMap>("mapView");
            Assert.Contains("[location] the app asks to use your location", Phone.Printed(() => Phone.Input("tap CurrentLocation")));
            // The device position comes from FENVORIO_DEVICE_LOCATION, which Phone sets.
            Phone.Until(() => Native(map).CenterCoordinate.Latitude == 39.7817 && Native(map).CenterCoordinate.Longitude == -89.6501);
            Assert.Equal(39.799, old.CenterCoordinate.Latitude);
        }

        [Fact]
        public void TappingAPinShowsItsOffenderWhosePageOpens()
        {
            var tiles = new UIKit.UIView();
            // A plain subview on the native map stands for tiles. The last assertion checks that
            // opening the offender leaves it attached.
            Native(Map(5)).AddSubview(tiles);
            Phone.Input("select mapView 0");
            Phone.Until(() => Phone.Top() is RedirectPageNotification);
            Assert.Equal("Walter James Halloran", Phone.Find<Label>("OffenderName").Text);
            Phone.Input("tap OpenOffender");
            // The page's moreInformation element describes itself as a web page at the offender's
            // address on the server.
            Phone.Until(() => Phone.Top().FindByName("moreInformation").ToString() == "web page " + Phone.Server + "/offenders/1");
            Assert.NotNull(tiles.Superview);
        }

        [Fact]
        public void InfoTogglesThePleaseWaitViewAndOfflineShowsNoInternet()
        {
            Map(5);
            Phone.Input("tap InfoIcon");
            Assert.True(Phone.Find<Frame>("pleaseWaitPopup").IsVisible);
            Phone.Input("tap InfoIcon");
            Assert.False(Phone.Find<Frame>("pleaseWaitPopup").IsVisible);
            // The network is off only while the Home tab opens and is back on before the tap. The
            // no-internet popup still shows.
            Environment.SetEnvironmentVariable("FENVORIO_NETWORK", "none");
            Phone.Input("tap HomeTab");
            Environment.SetEnvironmentVariable("FENVORIO_NETWORK", null);
            Phone.Input("tap InfoIcon");
            Assert.IsType<NoInternetPopupView>(Phone.Get(Phone.Top));
        }
    }
}
