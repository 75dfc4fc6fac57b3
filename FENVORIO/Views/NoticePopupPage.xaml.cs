/*
 * Code-behind for a popup page whose binding context is the string list passed in. Its button
 * pushes a new MainPage onto the current main page's navigation stack.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FENVORIO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoticePopupPage : PopupPage
    {
       
        public NoticePopupPage(List<String> List)
        {
            InitializeComponent();
              BindingContext = List;
        }

        private async void Button_Clicked(object sender, EventArgs e)
        {
            // App shows this page inside a NavigationPage, so the current main page has a stack
            // for PushAsync.
            await Application.Current.MainPage.Navigation.PushAsync(new MainPage());
        }

    }

}
