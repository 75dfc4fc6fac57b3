/*
 * Builds the result list; selecting a row runs FlowListView_ItemSelected with that offender.
 */
using FENVORIO.ViewModels;
using Xamarin.Forms;

namespace FENVORIO.Views
{
    // The other half of SearchListView (SearchListView.xaml): the count and one row per offender.
    public partial class SearchListView
    {
        private void InitializeComponent()
        {
            var count = new Label { StyleId = "ListCount" };
            count.SetBinding(Label.TextProperty, "ListCount");
            var offenders = new ListView
            {
                StyleId = "OffenderList",
                ItemTemplate = new DataTemplate(() =>
                {
                    var name = new Label();
                    name.SetBinding(Label.TextProperty, "Full_Name");
                    return name;
                })
            };
            offenders.SetBinding(ListView.ItemsSourceProperty, "IteamSource");
            offenders.ItemSelected += (sender, e) => ((SearchListViewViewModel)BindingContext).FlowListView_ItemSelected.Execute(e.SelectedItem);
            var info = new ImageButton { StyleId = "InfoButton" };
            info.Clicked += ImageButton_Clicked;
            Content = new StackLayout { Children = { count, offenders, info } };
        }
    }
}
