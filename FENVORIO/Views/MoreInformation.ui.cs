using FENVORIO.Controls;
using Xamarin.Forms;

namespace FENVORIO.Views
{
    // The other half of MoreInformation (MoreInformation.xaml): the offender's page.
    public partial class MoreInformation
    {
        private HybridWebView moreInformation;

        /// <summary>
        /// The hybrid web view is the page's whole content.
        /// </summary>
        private void InitializeComponent()
        {
            Content = moreInformation = new HybridWebView { StyleId = "moreInformation" };
        }
    }
}
