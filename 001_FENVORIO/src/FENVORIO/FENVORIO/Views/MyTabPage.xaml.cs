using FENVORIO.Models;
using FENVORIO.Services;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using Microsoft.AppCenter.Analytics;
using FENVORIO.NotificationHandler;
using Microsoft.AppCenter.Crashes;
using Plugin.StoreReview;
using Newtonsoft.Json;
using FENVORIO.Constants;
using Xamarin.Forms.Xaml;
using System.Security.Cryptography;

namespace FENVORIO.Views
{
    public partial class MyTabPage : ContentPage
    {
        public MyTabPage()
        {
        }

        public MyTabPage(ContentView contentView)
        {
            InitializeComponent();
            ReloadLastSearchViewTabTwo(contentView);
        }

        public void GetZipOnlyJurisdictions()
        {
            if (HomePageToolBarItems.SwipeTabIndex == 0)
            {
                MapHelper.zipOnlyJurisdictions.Clear();
                MapHelper.PopulateZipOnlyJurisdiction();
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
