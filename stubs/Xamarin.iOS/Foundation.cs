// Stand-in for the iOS SDK's Foundation, ObjCRuntime, CoreGraphics, CoreAnimation and CoreLocation (not served here).
using System;
using System.Drawing;
using System.Linq;
using Foundation;
using Xamarin.Forms.Platform.iOS;

namespace ObjCRuntime
{
    public class Selector
    {
        public Selector(string name) { Name = name; }
        public string Name { get; }
    }
}

namespace Foundation
{
    public class NSObject
    {
        /// <summary>
        /// Unlike iOS, which runs the action on the process's main thread, this runs it on the
        /// console UI loop's thread and waits for it to finish; an exception it throws comes back
        /// to the caller.
        /// </summary>
        public void InvokeOnMainThread(Action action) => UILoop.Invoke(action);

        // "requestX:" -> a public method RequestX
        public bool RespondsToSelector(ObjCRuntime.Selector sel) =>
            GetType().GetMethods().Any(m => string.Equals(m.Name, sel.Name.Split(':')[0], StringComparison.OrdinalIgnoreCase));
    }

    public class NSDictionary : NSObject { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}

namespace CoreGraphics
{
    public struct CGPoint
    {
        public CGPoint(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
        public static explicit operator PointF(CGPoint point) => new PointF((float)point.X, (float)point.Y);
    }

    public struct CGRect
    {
        public CGRect(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
        public double X { get; }
        public double Y { get; }
        public double Width { get; }
        public double Height { get; }
    }
}

namespace CoreAnimation
{
    public class CALayer : NSObject
    {
        public double CornerRadius { get; set; }
    }
}

namespace CoreLocation
{
    public struct CLLocationCoordinate2D
    {
        public double Latitude, Longitude;
        public CLLocationCoordinate2D(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
    }

    public class CLLocationManager : NSObject
    {
        /// <summary>
        /// Unlike iOS, which shows the system permission prompt, this only prints a line, and no
        /// authorization is recorded.
        /// </summary>
        public void RequestAlwaysAuthorization() => Console.WriteLine("[location] the app asks to use your location always");
    }
}
