/*
 * Three popup pages built in code, each closed by the button that CloseButton makes. Notification
 * shows one picture under a given title. RedirectPageNotification shows a tapped offender's
 * picture and name from its static properties, which must be set before it is constructed.
 */
using System;
using FENVORIO.Services;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace FENVORIO.Views
{
    /// <summary>Tells the user that the internet cannot be reached.</summary>
    public class NoInternetPopupView : PopupPage
    {
        public NoInternetPopupView()
        {
            Content = new StackLayout
            {
                Children = { new Label { StyleId = "NoInternet", Text = "You are not connected to the internet." }, CloseButton(this) }
            };
        }

        internal static Button CloseButton(PopupPage popup)
        {
            var close = new Button { StyleId = "CloseButton", Text = "Close" };
            // Each button pops from the popup navigation of the page passed in.
            close.Clicked += async (sender, e) => await popup.Navigation.PopPopupAsync();
            return close;
        }
    }

    /// <summary>Shows a picture full size.</summary>
    public class Notification : PopupPage
    {
        /// <summary>
        /// Holds the text FullPicturePopup, by nameof.
        /// </summary>
        public const string FullPicturePopup = nameof(FullPicturePopup);

        public Notification(string imageUrl, string kind)
        {
            Title = kind;
            Content = new StackLayout
            {
                Children = { new Image { StyleId = "FullPicture", Source = imageUrl }, NoInternetPopupView.CloseButton(this) }
            };
        }
    }

    /// <summary>The offender of a tapped pin: picture and name, and a way to the offender's page.</summary>
    public class RedirectPageNotification : PopupPage
    {
        /// <summary>
        /// Read only in the constructor, so a change made after that does not reach a popup that is
        /// already open.
        /// </summary>
        public static string ImageCircleUrl { get; set; }

        public static string Name { get; set; }

        public static Uri PageURI { get; set; }

        public RedirectPageNotification()
        {
            var open = new Button { StyleId = "OpenOffender", Text = "Open offender" };
            open.Clicked += async (sender, e) =>
            {
                // The popup is closed before the offender's page is pushed on the main page's
                // navigation; PageURI is read at the tap, not at construction.
                await Navigation.PopPopupAsync();
                await Application.Current.MainPage.Navigation.PushAsync(new MoreInformation(PageURI));
            };
            Content = new StackLayout
            {
                Children =
                {
                    new Image { StyleId = "OffenderPicture", Source = ImageCircleUrl },
                    new Label { StyleId = "OffenderName", Text = Name },
                    open,
                    NoInternetPopupView.CloseButton(this)
                }
            };
        }
    }
}
