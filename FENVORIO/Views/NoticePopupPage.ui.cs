/*
 * Builds the notice text and a Continue button handled by Button_Clicked.
 */
using Xamarin.Forms;

namespace FENVORIO.Views
{
    // The other half of NoticePopupPage (NoticePopupPage.xaml): the notice and its button.
    public partial class NoticePopupPage
    {
        private void InitializeComponent()
        {
            var button = new Button { StyleId = "NoticeButton", Text = "Continue" };
            button.Clicked += Button_Clicked;
            Content = new StackLayout
            {
                Children =
                {
                    new Label { StyleId = "Notice", Text = "FENVORIO searches a public offender registry. Read and accept its conditions of use before you search." },
                    button
                }
            };
        }
    }
}
