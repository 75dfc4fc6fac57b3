/*
 * Loads its XAML-defined content and adds no behavior of its own.
 */
namespace FENVORIO.Views
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class Demo : ContentPage
    {
        public Demo()
        {
            this.InitializeComponent();
        }
    }
}
