/*
 * Shows a page whose moreInformation control loads the Uri passed in; ProfileDetailsPage pushes it
 * with a checked offender link.
 */
using System;

using FENVORIO.Services;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FENVORIO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoreInformation : ContentPage
    {
        public MoreInformation(Uri offenderUri)
        {
            InitializeComponent();
            moreInformation.Url = offenderUri;
        }
    }
}
