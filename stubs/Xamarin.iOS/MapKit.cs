// Stand-in for the iOS SDK's MapKit (not served here): a map view keeping its annotations, their views and its region.
using System;
using System.Collections.Generic;
using CoreLocation;
using Foundation;
using UIKit;

namespace MapKit;

public interface IMKAnnotation
{
    CLLocationCoordinate2D Coordinate { get; }
    string Title { get; }
}

public class MKPointAnnotation : NSObject, IMKAnnotation
{
    public CLLocationCoordinate2D Coordinate { get; set; }
    public string Title { get; set; }
    public string Subtitle { get; set; }
}

public class MKUserLocation : NSObject, IMKAnnotation
{
    public CLLocationCoordinate2D Coordinate { get; }
    public string Title => "My Location";
}

public class MKMapCamera : NSObject { }

public class MKAnnotationView : UIView
{
    public IMKAnnotation Annotation { get; set; }
}

public struct MKCoordinateSpan
{
    public double LatitudeDelta, LongitudeDelta;
}

public struct MKCoordinateRegion
{
    public CLLocationCoordinate2D Center;
    public MKCoordinateSpan Span;

    public static MKCoordinateRegion FromDistance(CLLocationCoordinate2D center, double latitudinalMeters, double longitudinalMeters) => new MKCoordinateRegion
    {
        Center = center,
        Span = new MKCoordinateSpan
        {
            LatitudeDelta = latitudinalMeters / 111_320,
            LongitudeDelta = longitudinalMeters / 111_320 / Math.Max(0.01, Math.Cos(center.Latitude * Math.PI / 180))
        }
    };
}

public delegate MKAnnotationView MKMapViewAnnotation(MKMapView mapView, IMKAnnotation annotation);

public class MKMapView : UIView
{
    readonly List<IMKAnnotation> annotations = new();
    readonly Dictionary<IMKAnnotation, MKAnnotationView> views = new();
    IMKAnnotation selected;
    MKCoordinateRegion region;

    /// <summary>
    /// It is stored but never called, whereas iOS calls back into the map's delegate.
    /// </summary>
    public object Delegate { get; set; }
    public MKMapViewAnnotation GetViewForAnnotation { get; set; }
    public MKCoordinateRegion Region => region;
    public CLLocationCoordinate2D CenterCoordinate => region.Center;
    public IMKAnnotation[] Annotations => annotations.ToArray();
    public IMKAnnotation[] SelectedAnnotations => selected == null ? new IMKAnnotation[0] : new[] { selected }; // one at most, as on iOS

    /// <summary>
    /// The animated flag is ignored, and the region is kept exactly as given, while iOS may adjust
    /// a region to fit the view.
    /// </summary>
    public void SetRegion(MKCoordinateRegion region, bool animated) => this.region = region;
    public void SetCenterCoordinate(CLLocationCoordinate2D coordinate, bool animated) => region.Center = coordinate;

    public void AddAnnotation(IMKAnnotation annotation)
    {
        annotations.Add(annotation);
        // Unlike iOS, which asks for annotation views lazily as they come into sight, this makes
        // the view at once; without a callback it falls back to a plain MKAnnotationView.
        views[annotation] = GetViewForAnnotation?.Invoke(this, annotation) ?? new MKAnnotationView { Annotation = annotation };
    }

    public void RemoveAnnotations(params IMKAnnotation[] annotations)
    {
        foreach (var annotation in annotations)
        {
            this.annotations.Remove(annotation);
            views.Remove(annotation);
            DeselectAnnotation(annotation, false);
        }
    }

    public MKAnnotationView ViewForAnnotation(IMKAnnotation annotation) => views.GetValueOrDefault(annotation);
    public void SelectAnnotation(IMKAnnotation annotation, bool animated) => selected = annotation;
    public void DeselectAnnotation(IMKAnnotation annotation, bool animated) { if (selected == annotation) selected = null; }
}
