/*
 * Hosts the tab layout. Each reload builds a fresh MyTabPageViewModel around the given view and
 * binds it, and the handler runs on any change to IsHomeSelected, whether it turns true or false.
 */
using FENVORIO.Models;
using FENVORIO.Services;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using FENVORIO.Constants;
using FENVORIO.ViewModels;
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

        /// <summary>Shows the tabs, with the given view as the Search tab; selecting Home refills the zip-only jurisdictions.</summary>
        public void ReloadLastSearchViewTabTwo(ContentView contentView)
        {
            var viewModel = new MyTabPageViewModel(contentView);
            viewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(MyTabPageViewModel.IsHomeSelected))
                {
                    GetZipOnlyJurisdictions();
                }
            };
            BindingContext = viewModel;
        }

        public void GetZipOnlyJurisdictions()
        {
            // The refill runs only while the shared swipe index is 0; at any other index a Home
            // change leaves MapHelper.zipOnlyJurisdictions as it was.
            if (HomePageToolBarItems.SwipeTabIndex == 0)
            {
                // Clearing first means the list ends up holding only what
                // PopulateZipOnlyJurisdiction adds.
                MapHelper.zipOnlyJurisdictions.Clear();
                MapHelper.PopulateZipOnlyJurisdiction();
            }
        }

        /// <summary>
        /// Adds nothing beyond the base behavior.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
