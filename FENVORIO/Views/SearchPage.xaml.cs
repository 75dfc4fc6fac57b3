/*
 * Search form view whose binding context is already a SearchPageViewModel once InitializeComponent
 * returns; the constructor casts it and asks it to fill the state list, so any other context type
 * makes the cast throw. The picker handlers reset their titles, and the distance picker also
 * passes its choice to the view model.
 */
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using FENVORIO.Constants;
using FENVORIO.IServices;
using FENVORIO.Models;
using FENVORIO.Services;
using FENVORIO.ViewModels;
using Rg.Plugins.Popup.Extensions;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FENVORIO.Views
{
    public partial class SearchPage : ContentView
    {
        public SearchPage()
        {
            InitializeComponent();
            ((SearchPageViewModel)BindingContext).UsStateList();
        }

        #region Picker Controls

        private void Distance_Picker_Tapped(object sender, EventArgs e)
        {
            var viewModel = (SearchPageViewModel)BindingContext;
            // With nothing selected, or with an item that isn't a string, `as string` yields null,
            // and MileSelected still runs with that value.
            viewModel.Mile = Distance_Picker.SelectedItem as string;
            viewModel.MileSelected();
            // With no selection (index -1), the title is blanked, turned white and set back to
            // "Distance"; with a selection only the text is reset.
            if (Distance_Picker.SelectedIndex == -1)
            {
                Distance_Picker.Title = "";
                Distance_Picker.TitleColor = Color.White;
                Distance_Picker.Title = "Distance";
            }
            else
            {
                Distance_Picker.Title = "Distance";
            }
        }

        private void State_Picker_Tapped(object sender, EventArgs e)
        {
            // Same title reset as the distance picker, but no value is sent to the view model.
            if (State_Picker.SelectedIndex == -1)
            {
                State_Picker.Title = "";
                State_Picker.TitleColor = Color.White;
                State_Picker.Title = "State";
            }
            else
            {
                State_Picker.Title = "State";
            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // ScaleTo returns true when the animation is cancelled, so the image shrinks back to 1
            // only after the 1.3 grow finishes: a one-second grow, then a 0.8-second shrink.
            if (!await CircularImagePicker.ScaleTo(1.3, 1000, Easing.CubicInOut))
            {
                await CircularImagePicker.ScaleTo(1, 800, Easing.CubicIn);
            }
        }

        #endregion Picker Controls
    }
}
