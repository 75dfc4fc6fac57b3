// Stand-in for Xamarin.Forms.Maps (not served here): the map control keeps its pins, type and visible region;
// the platform's map renderer shows them on the native map.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Xamarin.Forms.Maps;

/// <summary>
/// MoveToRegion stores the span as VisibleRegion at once and raises its change. In the library,
/// VisibleRegion is filled in by the native map after it moves.
/// </summary>
public enum MapType { Street, Satellite, Hybrid, Terrain, None }


public struct Position
{
    public Position(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
    public double Latitude { get; }
    public double Longitude { get; }
    public override string ToString() => FormattableString.Invariant($"{Latitude:0.####}, {Longitude:0.####}");
}

public struct Distance
{
    const double MetersPerMile = 1609.344;
    Distance(double meters) { Meters = meters; }
    public double Meters { get; }
    public double Miles => Meters / MetersPerMile;
    public static Distance FromMiles(double miles) => new Distance(miles * MetersPerMile);
    public static Distance FromMeters(double meters) => new Distance(meters);
}

public sealed class MapSpan
{
    const double MetersPerDegree = 111_320;

    public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
    {
        Center = center; LatitudeDegrees = latitudeDegrees; LongitudeDegrees = longitudeDegrees;
    }

    public Position Center { get; }
    public double LatitudeDegrees { get; }
    public double LongitudeDegrees { get; }
    public Distance Radius => Distance.FromMeters(LatitudeDegrees * MetersPerDegree / 2);

    public static MapSpan FromCenterAndRadius(Position center, Distance radius)
    {
        var degrees = 2 * radius.Meters / MetersPerDegree;
        return new MapSpan(center, degrees, degrees / Math.Max(0.01, Math.Cos(center.Latitude * Math.PI / 180)));
    }
}

public class Pin
{
    public string Label { get; set; }
    public string Address { get; set; }
    public Position Position { get; set; }
}

public class Map : View
{
    public Map() { }

    public Map(MapSpan region) { MoveToRegion(region); }

    public IList<Pin> Pins { get; } = new ObservableCollection<Pin>();
    public MapType MapType { get; set; }
    public MapSpan VisibleRegion { get; private set; }

    public void MoveToRegion(MapSpan mapSpan)
    {
        VisibleRegion = mapSpan;
        OnPropertyChanged(nameof(VisibleRegion));
    }
}
