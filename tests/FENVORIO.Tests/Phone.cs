using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using FENVORIO.Helper;
using Rg.Plugins.Popup.Services;
using UIKit;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FENVORIO.Tests
{
    // The app started as the program starts it (AppDelegate on the stand-in phone), with the replacement server behind
    // it on a free local port, and a home folder of its own for secure storage.
    static class Phone
    {
        public static readonly string Server;

        static Phone()
        {
            // Binding port 0 lets the system pick a free port. The listener is then stopped so the
            // server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Server = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // A new temporary folder per run means secure storage starts empty.
            Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory().FullName);
            Environment.SetEnvironmentVariable("FENVORIO_MAIN_URL", Server + "/");
            Environment.SetEnvironmentVariable("FENVORIO_AUTOCOMPLETE_URL", Server + "/autocomplete");
            Environment.SetEnvironmentVariable("FENVORIO_PLACE_URL", Server + "/findplacefromtext/json");
            Environment.SetEnvironmentVariable("FENVORIO_CONTENT_URL", Server + "/FENVORIO/");
            Environment.SetEnvironmentVariable("FENVORIO_DEVICE_LOCATION", "39.7817,-89.6501");
            var server = Assembly.Load("FenvorioServer").EntryPoint;
            var arguments = new object[] { new[] { "--urls", Server } };
            // The server's entry point runs on a background thread, so it does not keep the test
            // process alive.
            new Thread(() => server.Invoke(null, arguments)) { IsBackground = true }.Start();
            // Polls /token every 50 ms, up to 200 tries (about 10 seconds), until the server
            // answers.
            for (var tries = 0; Get("/token") == null; tries++)
                if (tries < 200) Thread.Sleep(50); else throw new TimeoutException("The replacement server did not start.");
        }
        public static void Launch(int? daysSinceFirstLaunch)
        {
            // Null days leaves no first-launch date, as on a first start. A number sets the date
            // that many days back.
            SecureStorage.Remove("FirstLunch");
            if (daysSinceFirstLaunch is int days) UserHelper.IsFirstLunch = DateTime.Now.AddDays(-days);
            Do(() =>
            {
                while (Platform.CurrentAlert != null) Platform.Input("no");
                while (PopupNavigation.Instance.PopupStack.Count > 0) PopupNavigation.Instance.PopAsync();
                // Open alerts, answered no, and popups left by an earlier test are cleared first,
                // so the new launch starts from a bare screen.
                new iOS.AppDelegate().FinishedLaunching(UIApplication.SharedApplication, null);
            });
        }
        public static void OnTabs()
        {
            Launch(1);
            Until(() => Top() is Views.MyTabPage);
        }

        public static void SearchByName(string surname)
        {
            OnTabs();
            Input("type LastName " + surname);
            Input("tap searchButton");
            Until(() => Found(surname));
        }

        public static void Do(Action action) => UIApplication.SharedApplication.InvokeOnMainThread(action);

        public static T Get<T>(Func<T> read)
        {
            T value = default;
            Do(() => value = read());
            return value;
        }
        public static void Input(string line) => Do(() => Platform.Input(line));
        /// <summary>
        /// Checks on the main thread every 20 ms for up to 10 seconds, then fails with the screen
        /// as text.
        /// </summary>
        public static void Until(Func<bool> condition)
        {
            for (var end = DateTime.Now.AddSeconds(10); !Get(condition); Thread.Sleep(20))
                if (DateTime.Now > end) throw new TimeoutException("Not reached. Screen:\n" + Get(Platform.Screen));
        }
        /// <summary>
        /// A popup outranks the main page. Otherwise nested navigation pages are unwrapped down to
        /// their current page.
        /// </summary>
        public static Page Top()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0) return popups.Last();
            var page = Application.Current.MainPage;
            while (page is NavigationPage navigation) page = navigation.CurrentPage;
            return page;
        }

        public static T Find<T>(string name) where T : Element => Get(() => (T)Top().FindByName(name));
        /// <summary>
        /// True only on the results page, with the found surnames in exactly this order. Null
        /// offenders give false.
        /// </summary>
        public static bool Found(params string[] surnames) =>
            Top() is Views.SearchListView && App.SearchModel.offenders?.Select(o => o.Name.SurName).SequenceEqual(surnames) == true;

        public static bool Alert(string message) => Platform.CurrentAlert?.Message.Contains(message) == true;
        public static Models.SearchModel Search(string query) => Newtonsoft.Json.JsonConvert.DeserializeObject<Models.SearchModel>(Get("/search" + query));
        /// <summary>
        /// Console output is restored even if the action throws.
        /// </summary>
        public static string Printed(Action action)
        {
            var output = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try { action(); }
            finally { Console.SetOut(output); }
            return printed.ToString();
        }

        public static string Get(string path)
        {
            // Result wraps a failed request in an AggregateException, which turns into null here.
            // The wait in the static constructor relies on that.
            try { return new HttpClient().GetStringAsync(Server + path).Result; }
            catch (AggregateException) { return null; }
        }
    }
}
