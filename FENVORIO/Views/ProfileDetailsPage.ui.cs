/*
 * Builds the offender's profile page in code and binds every label and list to the page's
 * BindingContext by property path. There is one row of name, age and gender, and lists of aliases
 * and locations with one row per item.
 */
using Xamarin.Forms;

namespace FENVORIO.Views
{
    // The other half of ProfileDetailsPage (ProfileDetailsPage.xaml): the offender's picture, names, age, gender,
    // aliases and locations.
    public partial class ProfileDetailsPage
    {
        private ImageButton ChildPicturePerson;
        private Button MoreInformationButton;

        private void InitializeComponent()
        {
            var searchByImage = new ImageButton { StyleId = "SearchByImage" };
            searchByImage.Clicked += ImageButton_Clicked;
            Content = new StackLayout
            {
                Children =
                {
                    (ChildPicturePerson = new ImageButton { StyleId = "ChildPicturePerson" }),
                    searchByImage,
                    Row(true, "First_Name", "Middle_Name", "Last_Name", "Age", "Gender"),
                    List("Aliases", "AliasiteamSource", "GivenName", "MiddleName", "SurName"),
                    List("Locations", "LocationiteamSource", "StreetAddress", "City", "State", "ZipCode"),
                    (MoreInformationButton = new Button { StyleId = "MoreInformationButton", Text = "More information" })
                }
            };
        }

        // Labels bound to the paths, named after them when named.
        private static StackLayout Row(bool named, params string[] paths)
        {
            var row = new StackLayout();
            foreach (var path in paths)
            {
                // Only the top row names its labels; rows made for list items stay unnamed.
                var label = new Label { StyleId = named ? path : null };
                label.SetBinding(Label.TextProperty, path);
                row.Children.Add(label);
            }
            return row;
        }

        private static ListView List(string name, string itemsPath, params string[] paths)
        {
            // DataTemplate calls Row anew for each item.
            var list = new ListView { StyleId = name, ItemTemplate = new DataTemplate(() => Row(false, paths)) };
            list.SetBinding(ListView.ItemsSourceProperty, itemsPath);
            return list;
        }
    }
}
