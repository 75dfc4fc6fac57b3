/*
 * Shows one offender's profile. A ProfileDetailsPageViewModel over the offender becomes the
 * binding context, the small image goes into ChildPicturePerson, and the More Information button
 * opens the offender's link in a MoreInformation page. The image address is also stored in
 * MapHelper.CurrentOffenderDp, which the full-picture popup and the image search button read
 * later. With a null offender the page stays unbound and no handlers are attached.
 */
using System;
using System.Linq;
using FENVORIO.Models;
using FENVORIO.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Extensions;
using FENVORIO.IServices;
using Newtonsoft.Json;
using FENVORIO.Constants;
using FENVORIO.ViewModels;

namespace FENVORIO.Views
{
    public partial class ProfileDetailsPage : ContentPage
    {
        public ProfileDetailsPage(Offender offender)
        {
            InitializeComponent();

            if (offender != null)
            {
                BindingContext = new ProfileDetailsPageViewModel(offender);
                // Read outside the try, so an offender whose Extra is null throws from this
                // constructor.
                MapHelper.CurrentOffenderDp = offender.Extra.SmallImageURI;
                // An exception in the image step, such as a null image address or one that isn't a
                // valid Uri, is swallowed by the empty catch, so the More Information handler is
                // still attached.
                try
                {
                    if (offender.Extra.SmallImageURI.Equals(SearchModel.NullImageObject))
                    {
                        // The resource name is the fully qualified "imageassets" name with
                        // ".click_here.png" appended.
                        this.ChildPicturePerson.Source = ImageSource.FromResource(String.Format("{0}{1}", UtilityMethods.GetFullyQuanlifiedName("imageassets"), ".click_here.png"));
                        // A whole second page is built, but only its binding context is kept, so
                        // the profile data then comes from MapHelper.selectedPin's offender.
                        var currentySelectedProfile = new ProfileDetailsPage(MapHelper.selectedPin.Offender);
                        ReloadFrontPageWithNoSearchList(currentySelectedProfile);
                    }
                    else
                    {
                        this.ChildPicturePerson.Source = ImageSource.FromUri(new Uri(offender.Extra.SmallImageURI));
                        // The popup reads MapHelper.CurrentOffenderDp at tap time, so it shows
                        // whichever image was stored last, which may come from a page built after
                        // this one.
                        ChildPicturePerson.Clicked += async delegate
                        {
                            await Application.Current.MainPage.Navigation.PushPopupAsync(new Notification(MapHelper.CurrentOffenderDp, Notification.FullPicturePopup));
                        };
                    }

                }
                catch
                {
                }

                if (offender != null)
                {
                    MoreInformationButton.Clicked += async delegate
                    {
                        // The link is cut to its base host, parsed, run through
                        // ValueConformation.GetUri and parsed again; httpValidation is the address
                        // that is both tested and opened.
                        string attemptToConnect = MapHelper.GetBaseHost(offender.Uri);
                        System.Uri connectionUrl = new System.Uri(attemptToConnect);
                        System.Uri httpValidation = new System.Uri(ValueConformation.GetUri(connectionUrl.AbsoluteUri));

                        // The wait notification and the navigation run only if the base host of
                        // the checked address is reachable; otherwise only an alert is shown.
                        if (CommonMethods.IsConnectedToTheInternet(MapHelper.GetBaseHost(httpValidation.AbsoluteUri)))
                        {
                            var notificationWaitService = DependencyService.Resolve<INotificationService>();
                            var notificationWaitIndicator = new NotificationWait
                            {
                                NotificationWaitMessage = "Please wait while we check if this resource exist?"
                            };
                            notificationWaitService.SetUpNotification(notificationWaitIndicator);
                            notificationWaitIndicator.ShowNotificationPage();
                            notificationWaitIndicator.LengthOfWait = true;
                            await Application.Current.MainPage.Navigation.PushAsync(new MoreInformation(httpValidation), true);
                        }
                        else
                        {
                            await Application.Current.MainPage.DisplayAlert("Sorry!", "Courtesy Url was unable to connect. You are probably unable to connect to the internet or perhaps it is just a dead link. All the information migth not be available here from the FENVORIO API.", "Cancel");
                        }

                    };
                }
            }
        }

        /// <summary>Shows the profile of the given page instead.</summary>
        private void ReloadFrontPageWithNoSearchList(ProfileDetailsPage page) => BindingContext = page.BindingContext;

        /// <summary>
        /// Opens the search link that GoogleActualSearchUriLink builds from the stored image
        /// address, in the system-preferred browser with its title shown.
        /// </summary>
        private void ImageButton_Clicked(object sender, EventArgs e) => Browser.OpenAsync(MapHelper.CurrentOffenderDp.GoogleActualSearchUriLink(), new BrowserLaunchOptions
        {
            LaunchMode = BrowserLaunchMode.SystemPreferred,
            TitleMode = BrowserTitleMode.Show,
            PreferredControlColor = Color.DarkCyan,
            PreferredToolbarColor = Color.Azure
        });
    }
}
