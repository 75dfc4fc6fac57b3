/*
 * Keeps the on-screen map's state in static fields shared by every caller: the map, its offenders,
 * the zip-only jurisdictions and the radius held in SearchModel.CurrentRadius. ShowOnMap must run
 * first because it sets Map, which the pin and region methods use; it replaces the offenders,
 * centres on their first location, adds pins and zooms. FetchPinsNear adds newly found offenders,
 * rebuilds every pin and zooms again. UtilityMethods.MoveMapPinsIntoDisplay doubles the radius
 * before calling it.
 */
namespace FENVORIO.Services
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Newtonsoft.Json;

    using Xamarin.Forms;
    using Xamarin.Forms.Maps;

    using FENVORIO.Helper;
    using FENVORIO.Interface;
    using FENVORIO.Models;
    using FENVORIO.Views;

    /// <summary>
    /// The offender map on screen: its offenders and pins, the radius around its position, the user's location,
    /// the zip-only jurisdictions and the selected offender.
    /// </summary>
    public class MapHelper
    {
        private static SexOffenderWebPin selected;

        public static MapHelper Me { get; } = new MapHelper();

        /// <summary>
        /// Raised by 2 each time more results are asked for.
        /// </summary>
        public static int Density;

        public static MyMap Map;

        public static List<Offender> Offenders = new List<Offender>();

        /// <summary>
        /// Filled by PopulateZipOnlyJurisdiction; a location whose State equals one of these names
        /// shows only its zip code.
        /// </summary>
        public static List<Jurisdictions_Item> zipOnlyJurisdictions = new List<Jurisdictions_Item>();

        public static string CurrentOffenderDp;

        /// <summary>The pin tapped on the map. It is handed over once, so the profile built for it does not build itself again.</summary>
        public static SexOffenderWebPin selectedPin
        {
            get
            {
                // Reading clears the field: after selectedPin = p, the first read gives p and the
                // next gives null.
                var pin = selected;
                selected = null;
                return pin;
            }
            set => selected = value;
        }

        public double RadiusDistance
        {
            get => SearchModel.CurrentRadius;
            set => SearchModel.CurrentRadius = value;
        }

        /// <summary>Shows the offenders of a search on the map, centred on the first of their locations.</summary>
        public static void ShowOnMap(MyMap map, SearchModel searchModel)
        {
            Map = map;
            // A null search gives an empty list, which still replaces the earlier offenders.
            Offenders = (searchModel?.offenders ?? Array.Empty<Offender>()).ToList();
            // Offenders without locations are skipped; if none has a location, DesiredPosition
            // stays as it was.
            var first = Offenders.SelectMany(o => o.Locations ?? Array.Empty<Location>()).FirstOrDefault();
            if (first != null) map.DesiredPosition = new Position(first.Latitude, first.Longitude);
            ListAllPinOnMap();
            SetUpPortalAreas();
        }

        public static void ListAllPinOnMap()
        {
            // Pins are added to those already on the map, one per location, so an offender with
            // three locations gets three pins.
            foreach (var offender in Offenders)
            {
                foreach (var location in offender.Locations ?? Array.Empty<Location>())
                {
                    Map.Pins.Add(new SexOffenderWebPin
                    {
                        Label = offender.Full_Name,
                        Address = zipOnlyJurisdictions.Any(j => j.name == location.State) ? location.ZipCode : location.StreetAddress + ", " + location.City,
                        Position = new Position(location.Latitude, location.Longitude),
                        WebImage = offender.Extra.SmallImageURI,
                        OffenderUri = offender.OffenderUri,
                        Offender = offender
                    });
                }
            }
        }

        public void RemovePins() => Map.Pins.Clear();

        /// <summary>
        /// For example, a radius of 5 shows the area within 5 miles of DesiredPosition.
        /// </summary>
        public static void SetUpPortalAreas() => Map.MoveToRegion(MapSpan.FromCenterAndRadius(Map.DesiredPosition, Distance.FromMiles(Me.RadiusDistance)));

        /// <summary>Adds the registry's offenders within the radius around a position to the map.</summary>
        public async void FetchPinsNear(Position position)
        {
            // Only position and distance are sent; the invariant culture keeps a decimal point, so
            // 41.5 never goes out as 41,5.
            var found = await new ApiClient<SearchModel>().GetSearchData(new Query
            {
                Latitude = position.Latitude.ToString(CultureInfo.InvariantCulture),
                Longitude = position.Longitude.ToString(CultureInfo.InvariantCulture),
                Distance = RadiusDistance.ToString(CultureInfo.InvariantCulture)
            });
            // Uri equality compares addresses, so an offender whose OffenderUri is already listed
            // is not added again.
            Offenders.AddRange((found?.offenders ?? Array.Empty<Offender>()).Where(o => Offenders.All(known => known.OffenderUri != o.OffenderUri)));
            RemovePins();
            ListAllPinOnMap();
            SetUpPortalAreas();
        }

        public async void SetUpUserCurrentLocation()
        {
            DependencyService.Resolve<ILocationInterface>().enableLocation();
            // Null when no location is cached, and then the map stays where it is.
            var location = await Xamarin.Essentials.Geolocation.GetLastKnownLocationAsync();
            if (location != null)
            {
                Map.DesiredPosition = Map.RawPosition = new Position(location.Latitude, location.Longitude);
                // Both positions are set before the notice, so subscribers read the new
                // RawPosition.
                MyMap.MoveToMapRegionNotice.OnNext(Map);
            }
        }

        public static async void PopulateZipOnlyJurisdiction()
        {
            string json = await RestClient.Instance.GetStream(Constant.GetZipOnlyJurisdictions);
            if (json != null)
            {
                zipOnlyJurisdictions.AddRange(JsonConvert.DeserializeObject<List<Jurisdictions_Item>>(json));
            }
        }

        /// <summary>
        /// Keeps the scheme, host, port and path and drops the query and fragment; a relative
        /// address throws UriFormatException.
        /// </summary>
        public static string GetBaseHost(string address) => new Uri(address).GetLeftPart(UriPartial.Path);
    }

    public static class UtilityMethods
    {
        /// <summary>When the user wants more results: doubles the radius and shows the offenders within it.</summary>
        public static void MoveMapPinsIntoDisplay(bool moreResults)
        {
            if (moreResults)
            {
                MapHelper.Density += 2;
                // For example, radius 5 and Density 0 become 10 and 2 before the fetch; false
                // changes nothing.
                MapHelper.Me.RadiusDistance *= 2;
                MapHelper.Me.FetchPinsNear(MapHelper.Map.DesiredPosition);
            }
        }

        public static void ShowerPopupVisibility(View popup) => popup.IsVisible = !popup.IsVisible;

        public static string GetFullyQuanlifiedName(string folder) => typeof(UtilityMethods).Assembly.GetName().Name + "." + folder;

        public static string GoogleActualSearchUriLink(this string imageAddress) => Constant.GoogleImageSearch + Uri.EscapeDataString(imageAddress);
    }
}
