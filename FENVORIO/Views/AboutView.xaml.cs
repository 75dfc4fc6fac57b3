/*
 * Shows the about content in English or Spanish, picked once at construction from the current
 * culture's two-letter language code. Any language other than Spanish gets English.
 */
namespace FENVORIO.Views
{
    using System.Globalization;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Xamarin.Essentials;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutView : ContentView
    {
        public AboutView()
        {
            InitializeComponent();

            ShowText();
        }

        private void ShowText()
        {
            // Read only once, so a culture change while the view is alive does not switch the
            // text.
            var lang = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;

            if (lang == "en")
            {
                En.IsVisible = true;
                Es.IsVisible = false;
            }
            else if (lang == "es")
            {
                Es.IsVisible = true;
                En.IsVisible = false;
            }
            else
            {
                En.IsVisible = true;
                Es.IsVisible = false;
            }
        }
    }
}
