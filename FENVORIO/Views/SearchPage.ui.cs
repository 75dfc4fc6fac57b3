/*
 * Builds the search screen with a new SearchPageViewModel as its binding context. Bound attaches
 * each entry's, label's and button's binding, while the distance picker offers fixed choices from
 * 0.1 to 50.
 */
using System.Collections.Generic;
using FENVORIO.Controls;
using FENVORIO.ViewModels;
using Xamarin.Forms;

namespace FENVORIO.Views
{
    // The other half of SearchPage (SearchPage.xaml): the search screen bound to SearchPageViewModel.
    public partial class SearchPage
    {
        private CustomPicker State_Picker;
        private CustomPicker Distance_Picker;
        private Image CircularImagePicker;

        private void InitializeComponent()
        {
            BindingContext = new SearchPageViewModel();
            State_Picker = new CustomPicker { StyleId = "State_Picker", Title = "State", ItemDisplayBinding = new Binding("Text") };
            State_Picker.SetBinding(Picker.ItemsSourceProperty, "US_State");
            State_Picker.SetBinding(Picker.SelectedItemProperty, "State_Name");
            State_Picker.SelectedIndexChanged += State_Picker_Tapped;
            Distance_Picker = new CustomPicker { StyleId = "Distance_Picker", Title = "Distance", ItemsSource = new List<string> { "0.1", "1", "5", "10", "25", "50" } };
            Distance_Picker.SelectedIndexChanged += Distance_Picker_Tapped;
            var tap = new TapGestureRecognizer();
            tap.Tapped += TapGestureRecognizer_Tapped;
            CircularImagePicker = new Image { StyleId = "CircularImagePicker" };
            CircularImagePicker.GestureRecognizers.Add(tap);
            Content = new StackLayout
            {
                Children =
                {
                    Bound(new Entry { StyleId = "First_Name" }, Entry.TextProperty, "First_Name"),
                    Bound(new Entry { StyleId = "Last_Name" }, Entry.TextProperty, "Last_Name"),
                    State_Picker,
                    Bound(new Entry { StyleId = "City_Town" }, Entry.TextProperty, "City_Town"),
                    Bound(new Entry { StyleId = "PostalCode" }, Entry.TextProperty, "PostalCode"),
                    Distance_Picker,
                    Bound(new Label { StyleId = "Distance" }, Label.TextProperty, "Distance"),
                    Bound(new Button { StyleId = "SearchByName", Text = "Search by name" }, Button.CommandProperty, "Search_ByName_Command"),
                    Bound(new Button { StyleId = "SearchByLocation", Text = "Search by place" }, Button.CommandProperty, "Search_ByLocation_Command"),
                    CircularImagePicker
                }
            };
        }

        private static View Bound(View view, BindableProperty property, string path)
        {
            view.SetBinding(property, path);
            return view;
        }
    }
}
