/*
 * Presents an accept/reject screen gated by a checkbox. Accepting with the box ticked records the
 * first acceptance time once, then replaces the app's root page with a navigation page that hosts
 * a tab page over the search view. Accepting without the tick shows an error message instead.
 * Rejecting kills the app process outright.
 */
namespace FENVORIO
{
    using System;

    using System.Net.Http;

    using FENVORIO.Helper;
    using FENVORIO.Models;
    using FENVORIO.Views;
    using FENVORIO.Interface;

    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Maps;

    using Newtonsoft.Json;

    using Rg.Plugins.Popup.Extensions;

    public partial class MainPage : ContentPage
    {
        public ConditionModel conditionModel { set { } }

        public MainPage()
        {
            this.InitializeComponent();

            this.ButtonAccept.Clicked += this.AcceptButtonTapped;
            this.ButtonReject.Clicked += this.RejectButtonTapped;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        private void AcceptButtonTapped(object sender, EventArgs e)
        {
            if(this.CheckBox.IsChecked)
            {
                // The ??= keeps the first recorded time, so later acceptances do not overwrite it.
                UserHelper.IsFirstLunch ??= DateTime.Now;
                Application.Current.MainPage = new NavigationPage(new MyTabPage(new SearchView()));
            }
            else
            {
                this.ErrorMessage.IsVisible = true;
                this.ButtonAccept.IsEnabled = true;
            }
        }

        private void RejectButtonTapped(object sender, EventArgs e)
        {
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }
}
