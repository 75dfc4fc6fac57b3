/*
 * Drives app start-up through Phone.Launch, which sets how many days ago the first launch was.
 * Each test checks which page ends up on top: the conditions page with its notice, the tabs, or
 * the splash with a network alert.
 */
using System;
using FENVORIO.Helper;
using FENVORIO.Views;
using Xamarin.Forms;
using Xunit;

namespace FENVORIO.Tests
{
    public class LaunchTests
    {
        [Fact]
        public void AcceptNeedsTheTickAndThenRecordsTheFirstLaunchOnceAndOpensTheTabs()
        {
            Phone.Launch(null);
            Phone.Input("tap NoticeButton");
            Phone.Input("tap ButtonAccept");
            // Accepting without the tick shows the error, stays on MainPage and leaves the
            // first-launch date unset.
            Assert.True(Phone.Find<Label>("ErrorMessage").IsVisible);
            Assert.IsType<MainPage>(Phone.Get(Phone.Top));
            Assert.Null(UserHelper.IsFirstLunch);

            Phone.Input("tap CheckBox");
            Phone.Input("tap ButtonAccept");
            Phone.Until(() => Phone.Top() is MyTabPage);
            // The first accepted launch records today as the first launch.
            Assert.Equal(DateTime.Now.Date, UserHelper.IsFirstLunch.Value.Date);
            Assert.Same(Phone.Get(() => Application.Current.MainPage.Navigation), App.Navigation);

            // A date already stored is kept: with three days ago set and the conditions accepted
            // again, the date stays three days back.
            UserHelper.IsFirstLunch = DateTime.Now.AddDays(-3);
            Phone.Do(() => Application.Current.MainPage = new NavigationPage(new MainPage()));
            Phone.Input("tap CheckBox");
            Phone.Input("tap ButtonAccept");
            Phone.Until(() => Phone.Top() is MyTabPage);
            Assert.Equal(DateTime.Now.AddDays(-3).Date, UserHelper.IsFirstLunch.Value.Date);
        }

        [Fact]
        public void WithinSevenDaysTheTabsOpenAfterTheToken()
        {
            // Six days is inside the seven-day window, so the tabs open once the token comes from
            // the local server.
            Phone.Launch(6);
            Phone.Until(() => Phone.Top() is MyTabPage);
        }

        [Fact]
        public void WithinSevenDaysWithoutTokenTheNetworkAlertShowsOnTheSplash()
        {
            var registry = Constant.MainUrl;
            // Nothing listens on loopback port 1, so the token request fails.
            Constant.MainUrl = "http://127.0.0.1:1/";
            try
            {
                Phone.Launch(3);
                Phone.Until(() => Phone.Alert("Please! Check Your Network Connection."));
                Assert.IsType<SplashScreen>(Phone.Get(Phone.Top));
            }
            finally
            {
                Constant.MainUrl = registry;
            }
        }

        [Fact]
        public void FromTheSeventhDayTheNoticeShowsAgain()
        {
            // At seven days the window has passed, and the notice popup is on top again.
            Phone.Launch(7);
            Assert.IsType<NoticePopupPage>(Phone.Get(Phone.Top));
        }

        [Fact]
        public void SplashNavigationOpensTheConditions()
        {
            var splash = new NavigationPage(new SplashScreen());
            Phone.Do(() => ((SplashScreen)splash.CurrentPage).NavigationMainPage());
            // NavigationMainPage puts a NavigationPage holding MainPage on the splash's stack.
            Assert.IsType<MainPage>(((NavigationPage)splash.CurrentPage).CurrentPage);
        }
    }
}
