/*
 * Calls the registry API by appending a path and an escaped query string to Constant.MainUrl.
 * Plain GETs go through HttpProgressClient, which uses the shared Client itself and answers null
 * on a network error or timeout. SearchByName and IncreaseViewCountForOffender use Client directly
 * and catch only HttpRequestException.
 */
namespace FENVORIO.Helper
{
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;

    using Newtonsoft.Json.Linq;

    using FENVORIO.Services;

    /// <summary>The registry API at Constant.MainUrl. Each call answers null when the registry does not answer.</summary>
    public static class ApiRequestHelper
    {
        /// <summary>
        /// One HttpClient for the whole app, also used by HttpProgressClient.
        /// </summary>
        public static readonly HttpClient Client = new HttpClient();

        private static readonly HttpProgressClient Http = new HttpProgressClient();

        public static async Task<string> GetToken()
        {
            string json = await Http.GetStringAsync(Constant.MainUrl + "token");
            // A missing token property also gives null.
            return json == null ? null : (string)JObject.Parse(json)["token"];
        }

        public static Task<string> GetListIteamSource() => Http.GetStringAsync(Constant.MainUrl + "states");

        public static async Task<HttpResponseMessage> SearchByName(string firstName, string lastName, string state)
        {
            try
            {
                var response = await Client.GetAsync(Constant.MainUrl + "search" + Query(("firstName", firstName), ("lastName", lastName), ("state", state)));
                // Callers see the same null for a failed status as for no connection.
                return response.IsSuccessStatusCode ? response : null;
            }
            catch (HttpRequestException)
            {
                return null;
            }
        }

        public static Task<string> SearchByLocation(string postalCode, string cityTown, string state, string mile, string longitude, string latitude) =>
            Http.GetStringAsync(Constant.MainUrl + "search/location" + Query(("zip", postalCode), ("city", cityTown), ("state", state),
                ("distance", mile), ("longitude", longitude), ("latitude", latitude)));

        public static async Task IncreaseViewCountForOffender(string offendersJson)
        {
            try
            {
                // Only a thrown HttpRequestException is logged; the response itself is dropped.
                await Client.PostAsync(Constant.MainUrl + "viewcount", new StringContent(offendersJson, Encoding.UTF8, "application/json"));
            }
            catch (HttpRequestException ex)
            {
                CrashLogger.SendErrorlog(ex);
            }
        }

        /// <summary>
        /// Null values become empty ones: city New York and state null give
        /// ?city=New%20York&amp;state=, and no parameters give just ?.
        /// </summary>
        private static string Query(params (string Name, string Value)[] parameters) =>
            "?" + string.Join("&", parameters.Select(p => p.Name + "=" + Uri.EscapeDataString(p.Value ?? "")));
    }
}
