/*
 * Tests the tab page and the search screen: tab switching, the About language, the state pickers,
 * name and place searches, the name fields' colours and the iOS renderers. Some searches also run
 * on a bare SearchPageViewModel. Unreachable points the registry address at a closed port to check
 * the network alert.
 */
using System.Globalization;
using System.Linq;
using FENVORIO.Constants;
using FENVORIO.Controls;
using FENVORIO.Helper;
using FENVORIO.iOS.Renderer;
using FENVORIO.Services;
using FENVORIO.ViewModels;
using FENVORIO.Views;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Xunit;

namespace FENVORIO.Tests
{
    public class SearchTests
    {
        [Fact]
        public void TabsShowTheMapTheSearchViewAndAboutAndHomeRefillsTheZipOnlyJurisdictions()
        {
            Phone.OnTabs();
            // The tab page's view model says which view is shown and which tab is selected.
            var tabs = Phone.Get(() => (MyTabPageViewModel)Phone.Top().BindingContext);
            var search = Assert.IsType<SearchView>(tabs.MainContentView);
            // A stale entry is added first, so the wait below shows that opening Home replaces the
            // list rather than adding to it.
            MapHelper.zipOnlyJurisdictions.Add(new Jurisdictions_Item { name = "old" });
            Phone.Input("tap HomeTab");
            Assert.IsType<MapView>(tabs.MainContentView);
            // SwipeTabIndex is 0 for Home and 2 for the user tab.
            Assert.True(tabs.IsHomeSelected && !tabs.IsSearchSelected && HomePageToolBarItems.SwipeTabIndex == 0);
            Phone.Until(() => MapHelper.zipOnlyJurisdictions.Select(j => j.name).SequenceEqual(new[] { "TX" }));
            Phone.Input("tap UserTab");
            Assert.IsType<AboutView>(tabs.MainContentView);
            Assert.True(tabs.IsUserSelected && HomePageToolBarItems.SwipeTabIndex == 2);
            Phone.Input("tap SearchTab");
            // Coming back to Search shows the same SearchView instance, not a new one.
            Assert.Same(search, tabs.MainContentView);
        }

        [Theory]
        [InlineData("es", "Es", "En")]
        [InlineData("en", "En", "Es")]
        public void AboutIsInSpanishOnlyOnSpanishDevices(string language, string shown, string hidden)
        {
            var culture = CultureInfo.CurrentCulture;
            // The culture is changed only around construction and restored before the checks, so
            // the language is fixed when the view is built.
            CultureInfo.CurrentCulture = new CultureInfo(language);
            var about = new AboutView();
            CultureInfo.CurrentCulture = culture;
            Assert.True(((Label)about.FindByName(shown)).IsVisible);
            Assert.False(((Label)about.FindByName(hidden)).IsVisible);
        }

        [Fact]
        public void StatePickersHoldTheRegistryStatesOrTheNetworkAlertShows()
        {
            Phone.OnTabs();
            // The state list comes from the registry: FL, IL and TX.
            Phone.Until(() => Phone.Find<Picker>("stateName").ItemsSource?.Cast<string>().SequenceEqual(new[] { "FL", "IL", "TX" }) == true);
            var page = Phone.Get(() => new SearchPage());
            Phone.Until(() => ((SearchPageViewModel)page.BindingContext).US_State?.Select(s => s.Text).SequenceEqual(new[] { "FL", "IL", "TX" }) == true);
            // Building a SearchView with the registry unreachable raises the network alert.
            Unreachable(() => Phone.Do(() => new SearchView()));
        }

        [Fact]
        public void NameSearchOpensTheResultsOrSaysThereAreNone()
        {
            Phone.SearchByName("Halloran");
            Phone.Input("back");
            Assert.False(Phone.Find<Label>("searchLabel").IsVisible);
            // Halloran with the state set to TX finds nothing, and an alert says there are zero
            // results.
            Phone.Input("pick stateName TX");
            Phone.Input("tap searchButton");
            Phone.Until(() => Phone.Alert("There are 0 results for this search."));
            Phone.Input("yes");
            // The same search with the registry down ends in the network alert, which is answered
            // yes next.
            Unreachable(() => Phone.Input("tap searchButton"));
            Phone.Input("yes");
            Phone.Input("type LastName ");
            // With the last name emptied, the tap and the check run in one main-thread step, and
            // the label stays hidden.
            Assert.False(Phone.Get(() => { Platform.Input("tap searchButton"); return Phone.Find<Label>("searchLabel").IsVisible; }));

            // The name command works on a bare view model: Denise in IL finds only Pettigrew.
            var model = new SearchPageViewModel { First_Name = "Denise", State_Name = new Models.USState("IL") };
            Phone.Do(() => model.Search_ByName_Command.Execute(null));
            Phone.Until(() => Phone.Found("Pettigrew"));
        }

        [Fact]
        public void PlaceSearchSuggestsFromThreeCharactersAndFindsWithinTheMilesPicked()
        {
            Phone.OnTabs();
            Phone.Input("type location Spr");
            // Three letters bring one suggestion from the autocomplete server.
            Phone.Until(() => Phone.Find<ListView>("locationSuggestionList").ItemsSource?.Cast<string>().Single() == "Springfield, IL 62701, United States of America");
            Phone.Input("type location Sp");
            // Two letters clear the suggestions back to null.
            Phone.Until(() => Phone.Find<ListView>("locationSuggestionList").ItemsSource == null);
            Phone.Input("type location Springfield");
            Phone.Until(() => Phone.Find<ListView>("locationSuggestionList").ItemsSource != null);
            // Picking a distance runs the place search: 5 miles around Springfield finds three
            // offenders, and 50 miles finds six.
            Phone.Input("pick milesCount 5");
            Phone.Until(() => Phone.Found("Halloran", "Pettigrew", "Quimby"));
            Phone.Input("back");
            Phone.Input("pick milesCount 50");
            Phone.Until(() => Phone.Found("Halloran", "Pettigrew", "Quimby", "Vasko", "Delacroix", "Brannigan"));

            // MileSelected builds the Distance text from Mile. The command then searches by postal
            // code alone.
            var model = new SearchPageViewModel { PostalCode = "62704", Mile = "5" };
            model.MileSelected();
            Assert.Equal("5 Miles", model.Distance);
            Phone.Do(() => model.Search_ByLocation_Command.Execute(null));
            Phone.Until(() => Phone.Found("Pettigrew"));
        }

        [Fact]
        public void TypingANameColoursItsLineLabelAndIconAndEmptyingRestoresThem()
        {
            Phone.OnTabs();
            // Parent.Parent is the outer stack that NameField builds, holding the label, the entry
            // row and the line.
            var field = Phone.Get(() => Phone.Find<TransparentEntry>("FirstName").Parent.Parent);
            // Each row gives the typed text and the expected line colour, label colour and clear
            // icon. One letter gives a red line and the fill icon, and empty text restores the
            // inactive look.
            foreach (var (text, line, label, icon) in new[] { ("W", "#a9171e", "#929292", "settings_fill_cancel"), ("", "#EBEBEB", "#b4b4b6", "settings_cancel_inactive") })
            {
                Phone.Input("type FirstName " + text);
                Assert.Equal(Color.FromHex(line), ((ExtendedEntry)field.FindByName("entryLine")).LineColor);
                Assert.Equal(Color.FromHex(label), ((Label)field.FindByName("label")).TextColor);
                Assert.Equal("file:" + icon, ((Image)field.FindByName("image3")).Source.ToString());
            }
        }

        // The platform draws the search screen and the navigation page with the app's renderers.
        [Fact]
        public void RenderersLineTheEntriesWhoseReturnKeyCompletesThemRoundThePickersAndRaiseTheTitle()
        {
            Phone.OnTabs();
            Phone.Get(Platform.Screen);
            var entry = Phone.Find<TransparentEntry>("FirstName");
            var text = (TransparentEntryRender)Platform.GetRenderer(entry);
            var picker = (CustomPickerRenderer)Platform.GetRenderer(Phone.Find<CustomPicker>("stateName"));
            // The entry renderer gives the text field a line border and a Go return key.
            Assert.Equal((UITextBorderStyle.Line, UIReturnKeyType.Go), (text.Control.BorderStyle, text.Control.ReturnKeyType));
            var completed = 0;
            entry.Completed += (sender, e) => completed++;
            // Calling the native ShouldReturn fires the Forms entry's Completed event once.
            text.Control.ShouldReturn(text.Control);
            Assert.Equal(1, completed);
            // The picker renderer rounds its corners to 5 and adds a single white subview.
            Assert.Equal(5, picker.Control.Layer.CornerRadius);
            Assert.Equal(UIColor.White, Assert.Single(picker.Control.Subviews).BackgroundColor);
            var navigation = (NavigationPageRenderer)Platform.GetRenderer(Application.Current.MainPage);
            // The navigation renderer raises the title by 5 points.
            Assert.Equal(-5, navigation.NavigationBar.TitleVerticalPositionAdjustment);
        }

        // With the registry unreachable, the action ends in the network alert.
        internal static void Unreachable(System.Action action)
        {
            var registry = Constant.MainUrl;
            // Nothing listens on loopback port 1, so every registry request fails. The address is
            // restored in finally for later tests.
            Constant.MainUrl = "http://127.0.0.1:1/";
            try
            {
                action();
                Phone.Until(() => Phone.Alert("Please! Check Your Network Connection."));
            }
            finally
            {
                Constant.MainUrl = registry;
            }
        }
    }
}
