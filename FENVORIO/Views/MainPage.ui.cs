/*
 * Builds the conditions page: a checkbox, an error message hidden at first, and Accept and Reject
 * buttons with no handlers attached here.
 */
namespace FENVORIO
{
    using Xamarin.Forms;

    // The other half of MainPage (MainPage.xaml): the conditions of use.
    public partial class MainPage
    {
        private CheckBox CheckBox;
        private Label ErrorMessage;
        private Button ButtonAccept;
        private Button ButtonReject;

        private void InitializeComponent()
        {
            Content = new StackLayout
            {
                Children =
                {
                    new Label { StyleId = "Conditions", Text = "The registry's information is public and is shown only to keep people safe. It may not be used to threaten or harass anyone." },
                    (CheckBox = new CheckBox { StyleId = "CheckBox" }),
                    new Label { Text = "I have read and accept the conditions of use." },
                    (ErrorMessage = new Label { StyleId = "ErrorMessage", Text = "Please accept the conditions of use to continue.", IsVisible = false }),
                    (ButtonAccept = new Button { StyleId = "ButtonAccept", Text = "Accept" }),
                    (ButtonReject = new Button { StyleId = "ButtonReject", Text = "Reject" })
                }
            };
        }
    }
}
