/*
 * Gives a frame a button-like look: a rounded red frame whose content is a centered, bold, white,
 * non-wrapping label with placeholder text. When the Content property changes, the base handling
 * runs first and then a private hook is called.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace FENVORIO.Controls
{
    public class ButtonFrame : Frame
    {
        public ButtonFrame()
        {
            Padding = new Thickness(15);
            CornerRadius = 25;
            BackgroundColor = Color.Red;
            Content = new Label
            {
                Text = "Label",
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap
            };
        }

        #region Property Changes
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Frame inherits ContentView, so replacing this frame's Content reports
            // ContentProperty's name here.
            if (propertyName == ContentView.ContentProperty.PropertyName)
            {
                this.ContentUpdated();
            }
        }

        private void ContentUpdated()
        {
        }
        #endregion
    }
}
