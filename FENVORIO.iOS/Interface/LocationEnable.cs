/*
 * Implements the shared location interface on iOS; its only working step asks Core Location for
 * permission to use location at all times.
 */
using CoreLocation;
using FENVORIO.Interface;
using Rg.Plugins.Popup.Extensions;
using FENVORIO.Services;
using Xamarin.Forms;

namespace FENVORIO.iOS.Interface
{
    public class LocationEnable : ILocationInterface
    {
        CLLocationManager manager;

        public LocationEnable()
        {
        }

        public void enableLocation()
        {
            // A new manager is made on each call and kept in the field, so the object that issued
            // the request is still held after the method returns.
            manager = new CLLocationManager();

            // The selector check skips the request wherever the manager does not respond to
            // requestAlwaysAuthorization.
            if (manager.RespondsToSelector(new ObjCRuntime.Selector("requestAlwaysAuthorization")))
                manager.RequestAlwaysAuthorization();
        }

        public void Hide()
        {
            
        }

        public void Show(string title, string message)
        {
            
        }
    }
}
