/*
 * Lists search results by binding a SearchListViewViewModel built from the given SearchModel, and
 * its image button opens ValueConformation's general link in the system-preferred browser.
 */
using System;
using FENVORIO.Constants;
using FENVORIO.Models;
using FENVORIO.Services;
using FENVORIO.ViewModels;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FENVORIO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchListView : ContentPage
    {
        public SearchListView(SearchModel searchList)
        {
            InitializeComponent();
            BindingContext = new SearchListViewViewModel(searchList);
        }

        /// <summary>
        /// OriginalString passes the link exactly as the Uri was created, not in a normalized form.
        /// </summary>
        private void ImageButton_Clicked(object sender, EventArgs e) => Browser.OpenAsync(ValueConformation.Instance.FENVORIOGeneralLink.OriginalString, new BrowserLaunchOptions
        {
            LaunchMode = BrowserLaunchMode.SystemPreferred,
            TitleMode = BrowserTitleMode.Show,
            PreferredControlColor = Color.DarkCyan,
            PreferredToolbarColor = Color.Azure
        });
    }
}
