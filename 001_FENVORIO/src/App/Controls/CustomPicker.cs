using Xamarin.Forms;

namespace FENVORIO.Controls
{
    public class CustomPicker : Picker
    {
        public static readonly BindableProperty ImageProperty =
        BindableProperty.Create(nameof(Image), typeof(string), typeof(CustomPicker));

        public string Image
        {
            set { SetValue(ImageProperty, value); }
        }
    }
}
