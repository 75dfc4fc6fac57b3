/*
 * Styles CustomPicker on iOS. After the base renderer builds the native control, it rounds the
 * control's corners to a 5-point radius and adds a white 2-point line across its vertical middle.
 */
using CoreGraphics;
using FENVORIO.Controls;
using FENVORIO.iOS.Renderer;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(CustomPicker), typeof(CustomPickerRenderer))]
namespace FENVORIO.iOS.Renderer
{
    public class CustomPickerRenderer : PickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

           
            // The line's position comes from the control's frame at this moment. For example, a
            // 40-point-high control gives y = 19, so the line covers 19 to 21.
            UIView separatorView = new UIView(new CGRect(0, Control.Frame.Height / 2 - 1, Control.Frame.Width, 2));
            separatorView.BackgroundColor = UIColor.White;
            Control.Layer.CornerRadius = 5f;
            Control.AddSubviews(new UIView[] { separatorView });
        }
    }
}
