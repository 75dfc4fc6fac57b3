namespace FENVORIO.Views
{
    using Xamarin.Forms;

    // The other half of Demo (Demo.xaml).
    public partial class Demo
    {
        /// <summary>
        /// The whole content is one label; no field keeps it.
        /// </summary>
        private void InitializeComponent()
        {
            Content = new Label { StyleId = "Demo", Text = "Demo" };
        }
    }
}
