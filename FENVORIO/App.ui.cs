/*
 * Registers two keyed Button styles in the application's resources that differ only in background
 * colour; ButtonStyle builds each one with a single setter.
 */
using Xamarin.Forms;

namespace FENVORIO
{
    // The other half of App (App.xaml): the application's button styles.
    public partial class App
    {
        private void InitializeComponent()
        {
            Resources["ButtonBase_Style"] = ButtonStyle("#a9171e");
            Resources["ButtonBaseSelected_Style"] = ButtonStyle("#5c0c10");
        }

        private static Style ButtonStyle(string color) => new Style(typeof(Button))
        {
            Setters = { new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex(color) } }
        };
    }
}
