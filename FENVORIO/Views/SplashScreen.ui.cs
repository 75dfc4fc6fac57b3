using Xamarin.Forms;

namespace FENVORIO.Views
{
    // The other half of SplashScreen (SplashScreen.xaml).
    public partial class SplashScreen
    {
        /// <summary>
        /// A single label named Splash showing the app name.
        /// </summary>
        private void InitializeComponent()
        {
            Content = new Label { StyleId = "Splash", Text = "FENVORIO" };
        }
    }
}
