using Foundation;
using FENVORIO.Interface;
using FENVORIO.iOS.Interface;
using FENVORIO.iOS.Services;
using FENVORIO.IServices;
using UIKit;
using Xamarin.Forms.Platform.iOS;



namespace FENVORIO.iOS
{
    public class Application
    {
        // This is the main entry point of the application.
        static void Main(string[] args)
        {
            // "AppDelegate" must match the name in the Register attribute on the delegate class;
            // UIKit finds the delegate class by that string.
            UIApplication.Main(args, null, "AppDelegate");
        }
              
    }
       

    // The name of AppDelegate should match the name defined in your Main.storyboard
    [Register("AppDelegate")]
    public class AppDelegate : FormsApplicationDelegate
    {
        public override bool FinishedLaunching(UIApplication app, NSDictionary options)
        {
            // Forms.Init runs first. The services are registered before LoadApplication so that
            // App and its pages can resolve them.
            global::Xamarin.Forms.Forms.Init();
            global::Xamarin.FormsMaps.Init();
            global::Xamarin.Forms.DependencyService.Register<INotificationService, NotificationService>();
            global::Xamarin.Forms.DependencyService.Register<ILocationInterface, LocationEnable>();
            LoadApplication(new App());
            return base.FinishedLaunching(app, options);
        }
    }

}
