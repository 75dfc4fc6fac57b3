using Xamarin.Forms;

namespace FENVORIO.Views
{
    // The other half of MyTabPage (MyTabPage.xaml): the selected tab's view and the Home, Search and User tabs.
    public partial class MyTabPage
    {
        private void InitializeComponent()
        {
            var mainContent = new ContentView { StyleId = "MainContent" };
            mainContent.SetBinding(ContentView.ContentProperty, "MainContentView");
            Content = new StackLayout
            {
                Children = { mainContent, Tab("HomeTab", "Home", "OnHomeSelected"), Tab("SearchTab", "Search", "OnSearchSelected"), Tab("UserTab", "User", "OnUserSelected") }
            };
        }

        /// <summary>
        /// Binds the button's Command by name to the view model set as BindingContext.
        /// </summary>
        private static Button Tab(string name, string text, string command)
        {
            var tab = new Button { StyleId = name, Text = text };
            tab.SetBinding(Button.CommandProperty, command);
            return tab;
        }
    }
}
