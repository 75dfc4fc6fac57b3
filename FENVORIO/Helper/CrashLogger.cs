/*
 * Forwards handled exceptions, with optional string properties, to App Center crash reporting as
 * non-fatal errors.
 */
namespace FENVORIO.Helper
{
    using System;
    using System.Collections.Generic;

    using Microsoft.AppCenter.Crashes;
    
    public class CrashLogger
    {
        public static async void SendErrorlog(Exception ex, IDictionary<string, string> parameters = null)
        {
            Crashes.TrackError(ex, parameters);
        }
    }
}
