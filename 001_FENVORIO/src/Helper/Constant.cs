namespace FENVORIO.Helper
{
    using System.Net;

    using Xamarin.Essentials;

    public class Constant
    {
        public static string AppCenter_iOS_Secret = "";
        public static string AppCenter_Android_Secret = "";
        public static bool Internet = false;
        public static string MainUrl;
        public static string Condition = "http://assets.content-host.example/FENVORIO/conditions.html?lang=en";
        public static string ConditionDate = "http://api.content-host.example/tutorialApi/website/templates/php/api/GetConditionsDate.php";
        public static string SearchData = "http://assets.content-host.example/FENVORIO/Zipcodes.json";
        public static string GetZipOnlyJurisdictions = "http://assets.content-host.example/FENVORIO/getZipOnlyJurisdictions.json";
        public static string GetZipOnlyJurisdictionsChangedDate = "http://assets.content-host.example/FENVORIO/ZIPonlyLastModifiedDate.html";
        public static string AgentCode;
        public static string CustomUserAgent = "Apache-HttpClient/4.0.2 (java 1.4)";

        public static void CheckConnection()
        {
            Constant.Internet = Connectivity.NetworkAccess == NetworkAccess.Internet ? true : false;
        }
    }
}
