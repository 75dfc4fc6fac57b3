using Foundation;
using UIKit;
using Xamarin.Forms.Platform.iOS;



namespace FENVORIO.iOS
{
    public class Application
    {
        // This is the main entry point of the application.
        static void Main(string[] args)
        {
            UIApplication.Main(args, null, "AppDelegate");
        }
              
    }
       

    // The name of AppDelegate should match the name defined in your Main.storyboard
    [Register("AppDelegate")]
    public class AppDelegate : FormsApplicationDelegate
    {
               
    }

}
