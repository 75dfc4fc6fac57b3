/*
 * Adds a bindable string Image property to the standard picker, with no default value; this class
 * only stores the value and reads it back.
 */
using Xamarin.Forms;

namespace FENVORIO.Controls
{
    public class CustomPicker : Picker
    {
        public static readonly BindableProperty ImageProperty =
        BindableProperty.Create(nameof(Image), typeof(string), typeof(CustomPicker));

        public string Image
        {
            get { return (string)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }
    }
}
