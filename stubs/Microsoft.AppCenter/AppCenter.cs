// Stand-in for Microsoft.AppCenter, .Analytics and .Crashes (not served here): telemetry is a service that is not
// rebuilt. Start accepts the services; TrackError writes the error to standard error.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static Type[] StartedServices { get; private set; } = Array.Empty<Type>();

        public static void Start(string appSecret, params Type[] services) => StartedServices = services;
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics { }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null) =>
            Console.Error.WriteLine("[crash] " + exception);
    }
}
