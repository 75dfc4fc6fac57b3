// Stand-in for Xamarin.Essentials (not served here): the device's services. The device settings it reads:
// FENVORIO_NETWORK ("none" = no network; otherwise the internet is reachable) and FENVORIO_DEVICE_LOCATION
// ("latitude,longitude"). Secure storage is a file under the user's home folder, so it lasts between starts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials;

/// <summary>
/// Browser.OpenAsync opens no browser here; it only writes the address to standard output and
/// ignores the launch options. Geolocation gives null when the location variable is unset or does
/// not split into exactly two parts, and throws FormatException when a part is not a number.
/// </summary>
public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

public static class Connectivity
{
    public static NetworkAccess NetworkAccess =>
        Environment.GetEnvironmentVariable("FENVORIO_NETWORK") == "none" ? NetworkAccess.None : NetworkAccess.Internet;
}

public static class VersionTracking
{
    public static string CurrentVersion => (Assembly.GetEntryAssembly() ?? typeof(VersionTracking).Assembly).GetName().Version?.ToString();

    public static void Track() => SecureStorage.SetAsync("VersionTracking.CurrentVersion", CurrentVersion);
}

public static class SecureStorage
{
    static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fenvorio", "securestorage.json");

    static Dictionary<string, string> Load() => File.Exists(FilePath)
        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();

    static void Save(Dictionary<string, string> values)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
    }

    public static Task<string> GetAsync(string key) => Task.FromResult(Load().TryGetValue(key, out var value) ? value : null);

    public static Task SetAsync(string key, string value)
    {
        var values = Load();
        values[key] = value;
        Save(values);
        return Task.CompletedTask;
    }

    public static bool Remove(string key)
    {
        var values = Load();
        var removed = values.Remove(key);
        Save(values);
        return removed;
    }
}

public enum BrowserLaunchMode { SystemPreferred, External }
public enum BrowserTitleMode { Default, Show, Hide }

public class BrowserLaunchOptions
{
    public BrowserLaunchMode LaunchMode { get; set; }
    public BrowserTitleMode TitleMode { get; set; }
    public System.Drawing.Color? PreferredControlColor { get; set; }
    public System.Drawing.Color? PreferredToolbarColor { get; set; }
}

public static class Browser
{
    public static Task OpenAsync(string uri, BrowserLaunchOptions options) => OpenAsync(new Uri(uri), options);

    public static Task OpenAsync(Uri uri, BrowserLaunchOptions options)
    {
        Console.WriteLine("[browser] " + uri.AbsoluteUri);
        return Task.CompletedTask;
    }
}

public class Location
{
    public Location(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
    public double Latitude { get; }
    public double Longitude { get; }
}

public static class Geolocation
{
    public static Task<Location> GetLastKnownLocationAsync()
    {
        var parts = Environment.GetEnvironmentVariable("FENVORIO_DEVICE_LOCATION")?.Split(',');
        return Task.FromResult(parts?.Length == 2
            ? new Location(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture))
            : null);
    }
}
