/*
 * Holds app-wide static settings: service addresses and a shared connectivity flag. Several
 * addresses are read once, when the class is first used, from an environment variable, and fall
 * back to a built-in address when it is unset. CheckConnection refreshes the Internet flag, which
 * callers read right after calling it.
 */
namespace FENVORIO.Helper
{
    using System;
    using System.Net;

    using Xamarin.Essentials;

    public class Constant
    {
        public static string AppCenter_iOS_Secret = "";
        public static string AppCenter_Android_Secret = "";
        /// <summary>
        /// Stays false until CheckConnection runs; it is a cached snapshot, not a live value.
        /// </summary>
        public static bool Internet = false;
        public static string MainUrl = Setting("FENVORIO_MAIN_URL", "https://www.registrysearch.example/covid/api/national/");
        public static string Condition = "http://assets.content-host.example/FENVORIO/conditions.html?lang=en";
        public static string ConditionDate = "http://api.content-host.example/tutorialApi/website/templates/php/api/GetConditionsDate.php";
        public static string SearchData = "http://assets.content-host.example/FENVORIO/Zipcodes.json";
        /// <summary>
        /// The environment variable replaces only the base folder and the file name is still
        /// appended, so an override must end with a slash.
        /// </summary>
        public static string GetZipOnlyJurisdictions = Setting("FENVORIO_CONTENT_URL", "http://assets.content-host.example/FENVORIO/") + "getZipOnlyJurisdictions.json";
        public static string GetZipOnlyJurisdictionsChangedDate = "http://assets.content-host.example/FENVORIO/ZIPonlyLastModifiedDate.html";
        public static string AgentCode;
        public static string CustomUserAgent = "Apache-HttpClient/4.0.2 (java 1.4)";
        public static string AutocompleteUrl = Setting("FENVORIO_AUTOCOMPLETE_URL", "https://api.geoapify.com/v1/geocode/autocomplete");
        public static string PlaceUrl = Setting("FENVORIO_PLACE_URL", "https://maps.googleapis.com/maps/api/place/findplacefromtext/json");
        public static string GeneralLink = "https://www.registrysearch.example/";
        public static string GoogleImageSearch = "https://www.google.com/searchbyimage?image_url=";

        /// <summary>An address that a run can change through an environment variable.</summary>
        private static string Setting(string variable, string address) => Environment.GetEnvironmentVariable(variable) ?? address;

        public static void CheckConnection()
        {
            // Only full internet access counts; constrained, local-only, unknown or no access all
            // set the flag to false.
            Constant.Internet = Connectivity.NetworkAccess == NetworkAccess.Internet ? true : false;
        }
    }
}
