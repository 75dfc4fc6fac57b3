/*
 * Replaces the renderer for every NavigationPage on iOS. When the navigation controller is
 * attached to a parent, it raises bar titles by 5 points under the default bar metrics.
 */
using FENVORIO.iOS.Renderer;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(NavigationPage), typeof(NavigationPageRenderer))]
namespace FENVORIO.iOS.Renderer
{
    public class NavigationPageRenderer : NavigationRenderer
    {
        public override void WillMoveToParentViewController(UIViewController parent)
        {
            base.WillMoveToParentViewController(parent);
            // A null parent means the controller is being removed, so no adjustment is made.
            if (parent != null)
                NavigationBar.SetTitleVerticalPositionAdjustment(-5.0f, UIBarMetrics.Default);
        }
    }
}
