/*
 * Builds the search screen in code as one vertical stack: the first and last name fields, a state
 * picker, a city entry, a location entry with a hidden suggestion list under it, a miles picker,
 * the search button, a switch image, and a hidden label and loader. Typing a location, picking a
 * distance and tapping Search call LocationTextChanged, MileSelected and SearchButton_Clicked. The
 * tests find the controls by these StyleId names.
 */
using System.Collections.Generic;
using FENVORIO.Controls;
using FENVORIO.ViewModels;
using Xamarin.Forms;

namespace FENVORIO.Views
{
    // The other half of SearchView (SearchView.xaml): search by name or by place and distance.
    public partial class SearchView
    {
        private readonly SearchPageViewModel stateList = new SearchPageViewModel();
        private TransparentEntry FirstName;
        private TransparentEntry LastName;
        private TransparentEntry city;
        private CustomPicker stateName;
        private Entry location;
        private ListView locationSuggestionList;
        private CustomPicker milesCount;
        private Button searchButton;
        private Image switchButtonImage;
        private Label searchLabel;
        private ActivityIndicator loader;

        private void InitializeComponent()
        {
            location = new Entry { StyleId = "location" };
            location.TextChanged += LocationTextChanged;
            milesCount = new CustomPicker { StyleId = "milesCount", Title = "Miles", ItemsSource = new List<string> { "0.1", "1", "5", "10", "25", "50" } };
            milesCount.SelectedIndexChanged += (sender, e) => MileSelected();
            searchButton = new Button { StyleId = "searchButton", Text = "Search" };
            searchButton.Clicked += SearchButton_Clicked;
            Content = new StackLayout
            {
                Children =
                {
                    NameField("First name", FirstName = new TransparentEntry { StyleId = "FirstName" }),
                    NameField("Last name", LastName = new TransparentEntry { StyleId = "LastName" }),
                    (stateName = new CustomPicker { StyleId = "stateName", Title = "State" }),
                    (city = new TransparentEntry { StyleId = "city" }),
                    location,
                    (locationSuggestionList = new ListView { StyleId = "locationSuggestionList", IsVisible = false }),
                    milesCount,
                    searchButton,
                    (switchButtonImage = new Image { StyleId = "switchButtonImage" }),
                    (searchLabel = new Label { StyleId = "searchLabel", IsVisible = false }),
                    (loader = new ActivityIndicator { StyleId = "loader", IsVisible = false })
                }
            };
        }

        // A name field: its label, the entry with its clear icon, and its line.
        private View NameField(string title, TransparentEntry entry)
        {
            // Both name entries are wired to FirstNameTextChanged. The outer stack returned here
            // is what the tests reach as the entry's Parent.Parent.
            entry.TextChanged += FirstNameTextChanged;
            return new StackLayout
            {
                Children =
                {
                    new Label { StyleId = "label", Text = title },
                    new StackLayout { Children = { entry, new Image { StyleId = "image3", Source = "settings_cancel_inactive" } } },
                    new ExtendedEntry { StyleId = "entryLine" }
                }
            };
        }
    }
}
