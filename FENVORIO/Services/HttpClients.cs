/*
 * HTTP helpers over ApiRequestHelper's shared client. HttpProgressClient turns a failed request or
 * a timeout into null, which RestClient and ApiClient pass on to their callers. ApiClient runs a
 * location search and reads its JSON, NetworkStatus reports Constant's connection flag, and
 * CommonMethods checks an address with a blocking GET.
 */
namespace FENVORIO.Services
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;

    using Newtonsoft.Json;

    using FENVORIO.Helper;
    using FENVORIO.Models;

    public class HttpProgressClient
    {
        public async Task<string> GetStringAsync(string url)
        {
            try
            {
                return await ApiRequestHelper.Client.GetStringAsync(url);
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
            {
                // A client timeout throws TaskCanceledException, so a timeout also answers null.
                return null;
            }
        }
    }

    public class RestClient
    {
        public static RestClient Instance { get; } = new RestClient();

        public Task<string> GetStream(string url) => new HttpProgressClient().GetStringAsync(url);
    }

    public class ApiClient<T>
    {
        /// <summary>Searches the registry around the query's place and reads the answer as T.</summary>
        public async Task<T> GetSearchData(Query query)
        {
            // A zip of 0 means none and is sent as an empty zip parameter.
            string json = await ApiRequestHelper.SearchByLocation(query.Zip == 0 ? null : query.Zip.ToString(), query.City, query.State,
                query.Distance, query.Longitude, query.Latitude);
            // No answer gives default(T), which is null for a class such as SearchModel.
            return json == null ? default : JsonConvert.DeserializeObject<T>(json);
        }
    }

    public static class NetworkStatus
    {
        public static Task<bool> CheckNetworkStatus()
        {
            Constant.CheckConnection();
            return Task.FromResult(Constant.Internet);
        }
    }

    public class ConsoleLog
    {
        public Task ManageErrorLog(string log) => Console.Error.WriteLineAsync(log);
    }

    public static class CommonMethods
    {
        public static bool IsConnectedToTheInternet(string address)
        {
            try
            {
                // Send blocks the calling thread until the answer arrives; any 2xx status counts
                // as connected.
                using (var response = ApiRequestHelper.Client.Send(new HttpRequestMessage(HttpMethod.Get, address)))
                {
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
            {
                return false;
            }
        }
    }
}
