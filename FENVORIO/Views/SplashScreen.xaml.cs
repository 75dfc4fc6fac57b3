/*
 * A splash page without a navigation bar. It can take a condition model through a write-only
 * property, and when NavigationMainPage is called it pushes the main page, wrapped in its own
 * navigation page, onto its navigation stack.
 */
using FENVORIO.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FENVORIO.Views
{
        public partial class SplashScreen : ContentPage
        {
                private ConditionModel conditionList { get; set; }

                public ConditionModel conditionModel
                {
                    set => conditionList = value;
                }

                public SplashScreen()
                {
                    InitializeComponent();

                    NavigationPage.SetHasNavigationBar(this, false);

                }
                public void NavigationMainPage()
                {
                    Navigation.PushAsync(new NavigationPage(new MainPage()));
                }
        }
}
