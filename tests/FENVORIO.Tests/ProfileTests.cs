/*
 * Tests the results list and the profile of a found offender: view counting on the server, the
 * shown fields, pictures, image search and the More Information link. Open searches by surname and
 * opens the first result.
 */
using System.Linq;
using FENVORIO.Controls;
using FENVORIO.Models;
using FENVORIO.Services;
using FENVORIO.Views;
using Xamarin.Forms;
using Xunit;

namespace FENVORIO.Tests
{
    public class ProfileTests
    {
        static void Open(string surname)
        {
            Phone.SearchByName(surname);
            Phone.Input("select OffenderList 0");
            Phone.Until(() => Phone.Top() is ProfileDetailsPage);
        }

        [Fact]
        public void ResultsListNamesAndSelectingOneCountsTheViewAndOpensTheProfile()
        {
            Phone.SearchByName("Quimby");
            // The screen dump shows the count label and one item with the full name.
            Assert.Contains("Label ListCount: 1\nListView OffenderList: 1 items\n  [0] Curtis Lee Quimby\n", Phone.Get(Xamarin.Forms.Platform.iOS.Platform.Screen));
            Assert.Contains("[browser] https://www.registrysearch.example/", Phone.Printed(() => Phone.Input("tap InfoButton")));
            // The view counts are read before selecting, so the wait below can tell that they
            // changed and now hold an entry keyed "3".
            var views = Phone.Get("/viewcount");
            Phone.Input("select OffenderList 0");
            Phone.Until(() => Phone.Top() is ProfileDetailsPage);
            Phone.Until(() => Phone.Get("/viewcount") != views && Phone.Get("/viewcount").Contains("\"3\":"));
        }

        [Fact]
        public void ProfileShowsTheOffenderWhosePictureOpensFullSizeAndSearchesTheWeb()
        {
            Open("Halloran");
            var page = Phone.Get(Phone.Top);
            foreach (var (name, text) in new[] { ("First_Name", "Walter"), ("Middle_Name", "James"), ("Last_Name", "Halloran"), ("Age", "54"), ("Gender", "Male") })
                Assert.Equal(text, ((Label)page.FindByName(name)).Text);
            Assert.Single(((ListView)page.FindByName("Aliases")).ItemsSource.Cast<Alias>(), a => a.GivenName == "Walt");
            // Two locations are in Springfield, matching the two Halloran pins on the map.
            Assert.Equal(2, ((ListView)page.FindByName("Locations")).ItemsSource.Cast<Location>().Count(l => l.City == "Springfield"));
            var picture = Phone.Server + "/pictures/1.png";
            Assert.Equal("uri:" + picture, ((ImageButton)page.FindByName("ChildPicturePerson")).Source.ToString());
            // The picture address is escaped into the image_url query parameter.
            Assert.Contains("[browser] https://www.google.com/searchbyimage?image_url=" + System.Uri.EscapeDataString(picture),
                Phone.Printed(() => Phone.Input("tap SearchByImage")));
            Phone.Input("tap ChildPicturePerson");
            // Tapping the picture opens a Notification popup that shows the same picture.
            Phone.Until(() => Phone.Top() is Notification popup && ((Image)popup.FindByName("FullPicture")).Source.ToString() == "uri:" + picture);
        }

        [Fact]
        public void WithoutAPictureTheProfileShowsThePlaceholderAndDoesNotRecurse()
        {
            var offender = Phone.Search("?lastName=Delacroix").offenders.Single();
            // The page is built directly, without a search, and the selected pin is set to the
            // same offender first.
            MapHelper.selectedPin = new SexOffenderWebPin { Offender = offender };
            var page = Phone.Get(() => new ProfileDetailsPage(offender));
            // With no picture, the button shows the embedded click_here placeholder.
            Assert.Equal("resource:FENVORIO.imageassets.click_here.png", ((ImageButton)page.FindByName("ChildPicturePerson")).Source.ToString());
            Assert.Equal("Delacroix", ((Label)page.FindByName("Last_Name")).Text);
        }

        [Fact]
        public void MoreInformationOpensAReachablePageAfterTheWaitNoticeAndSaysSorryForADeadOne()
        {
            Open("Halloran");
            // The wait notice is printed before the link is checked. The web view then points at
            // the offender's page on the server.
            Assert.Contains("[notice] Please wait while we check if this resource exist?", Phone.Printed(() => Phone.Input("tap MoreInformationButton")));
            Assert.Equal(Phone.Server + "/offenders/1", Phone.Get(() => ((HybridWebView)Phone.Top().FindByName("moreInformation")).Url.AbsoluteUri));
            Open("Marchetti");
            Phone.Input("tap MoreInformationButton");
            // Marchetti's link cannot be reached, so an alert shows instead of the page.
            Phone.Until(() => Phone.Alert("Courtesy Url was unable to connect."));
        }
    }
}
