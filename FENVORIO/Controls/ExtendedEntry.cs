/*
 * Extends the entry with a bindable LineColor property that defaults to Color.Default; SearchView
 * sets it to show whether a nearby field holds text.
 */
using Xamarin.Forms;

namespace FENVORIO.Controls
{
    public class ExtendedEntry : Entry
    {
        public static readonly BindableProperty LineColorProperty =
           BindableProperty.Create(nameof(LineColor), typeof(Color), typeof(ExtendedEntry), Color.Default);

        public Color LineColor
        {
            get { return (Color)GetValue(LineColorProperty); }
            set { SetValue(LineColorProperty, value); }
        }
    }
}
