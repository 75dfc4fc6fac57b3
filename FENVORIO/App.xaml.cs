/*
 * Picks the app's first page at construction from a stored first-launch date and the tracked app
 * version. Within the first seven days after that date the splash screen shows while a token is
 * fetched; in every other case, including no date or a blank version, a NoticePopupPage with an
 * empty list is shown. The static Navigation field follows MainPage through OnPropertyChanged, so
 * view models push pages onto whatever page is current. The static SearchModel carries the last
 * search result and a status value between view models. OnStart starts version tracking only when
 * internet access is reported and no current version is known.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Newtonsoft.Json.Linq;

using FENVORIO.Helper;
using FENVORIO.Models;
using FENVORIO.Views;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Extensions;
namespace FENVORIO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// Copied from MainPage.Navigation whenever MainPage changes, so it stays null until the
        /// first MainPage assignment raises that property change.
        /// </summary>
        public static INavigation Navigation;
        /// <summary>
        /// Replaced wholesale by each search response; its status is set to "202" whenever a
        /// network request returns nothing.
        /// </summary>
        public static SearchModel SearchModel = new SearchModel();

        public App()
        {
          AppCenter.Start("", typeof(Analytics), typeof(Crashes));

            InitializeComponent();

            // A null first-launch date sends the user straight to the notice page.
            if (UserHelper.IsFirstLunch == null)
            {
                MainPage = new NavigationPage(new NoticePopupPage(new List<string>()));
            }
            else
            {

                var first_launch_date = UserHelper.IsFirstLunch;

                // Whole calendar days only, since both sides are truncated to dates: a first
                // launch on the 1st and today the 8th gives 7.
                int current_day = (DateTime.Now.Date - first_launch_date.Value.Date).Days;

                // Even within seven days, a blank tracked version shows the notice page instead of
                // authenticating.
                if (string.IsNullOrWhiteSpace(VersionTracking.CurrentVersion))
                {
                    MainPage = new NavigationPage(new NoticePopupPage(new List<string>()));
                }
                else
                {
                        // Days 0 through 6 show the splash and authenticate; day 7 and every later
                        // day fall to the notice page through the two branches below.
                        if (current_day < 7)
                        {
                            MainPage = new NavigationPage(new SplashScreen());
                            // Not awaited; the splash stays until Authenticate replaces MainPage
                            // on success.
                            Authenticate();
                        }
                        else
                        {
                            if (current_day == 7)
                            {
                                MainPage = new NavigationPage(new NoticePopupPage(new List<string>()));


                            }
                            else if (current_day > 7)
                            {
                                    MainPage = new NavigationPage(new NoticePopupPage(new List<string>()));
                            }
                        }
                }
            }
        }

        protected override void OnStart()
        {
            // Handle when your app starts
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                if (VersionTracking.CurrentVersion == null)
                {
                    VersionTracking.Track();
                }
            }
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
        /// <summary>Keeps App.Navigation on the navigation of the page shown.</summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Only MainPage changes refresh Navigation, so pages pushed inside the same
            // NavigationPage keep using one INavigation.
            if (propertyName == nameof(MainPage))
            {
                Navigation = MainPage?.Navigation;
            }
        }

        /// <summary>
        /// A null token marks status "202" and shows a network alert while the splash stays; any
        /// token replaces the root with the tab page opened on the search view.
        /// </summary>
        private async void Authenticate()
        {
            string token = await ApiRequestHelper.GetToken();
            if (token == null)
            {
                App.SearchModel.status = "202";
                // The alert task is not awaited, so the method returns before the user dismisses
                // it.
                Current.MainPage.DisplayAlert("Alert!.", "Please! Check Your Network Connection.", "Ok");
            }
            else
            {
                MainPage = new NavigationPage(new MyTabPage(new SearchView()));

            }
        }
    }
}
