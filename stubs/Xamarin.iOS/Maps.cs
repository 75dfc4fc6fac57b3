// Stand-in for Xamarin.Forms.Maps.iOS and the Forms/FormsMaps init of the iOS platform (not served here).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using CoreLocation;
using MapKit;
using UIKit;
using Xamarin.Forms.Platform.iOS;

namespace Xamarin.Forms
{
    public static class Forms
    {
        // Loads the loaded assemblies' ExportRenderers; this platform's first, so the app's win.
        public static void Init()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => a != typeof(Forms).Assembly))
                foreach (var export in assembly.GetCustomAttributes<ExportRendererAttribute>())
                    Platform.iOS.Platform.Renderers[export.ElementType] = export.RendererType;
        }
    }
}

namespace Xamarin
{
    public static class FormsMaps
    {
        public static void Init() => Forms.Platform.iOS.Platform.Renderers.TryAdd(typeof(Forms.Maps.Map), typeof(Forms.Maps.iOS.MapRenderer));
    }
}

namespace Xamarin.Forms.Maps.iOS
{
    public class MapRenderer : ViewRenderer<View, UIView>
    {
        readonly Dictionary<Pin, IMKAnnotation> annotations = new();
        MKMapView mapView;

        protected UIView Container => this; // holds the native map

        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            base.OnElementChanged(e);
            if (!(e.NewElement is Map map)) return;
            mapView = new MKMapView();
            mapView.GetViewForAnnotation = GetViewForAnnotation;
            SetNativeControl(mapView);
            foreach (var pin in map.Pins) Add(pin);
            ((INotifyCollectionChanged)map.Pins).CollectionChanged += PinsChanged;
            // Only VisibleRegion is followed; MapType and the other map properties never reach the
            // native view here.
            map.PropertyChanged += (sender, args) => { if (args.PropertyName == nameof(Map.VisibleRegion)) Show(map.VisibleRegion); };
            Show(map.VisibleRegion);
        }

        /// <summary>
        /// Unlike Xamarin.Forms.Maps, which reuses pin views and leaves the user-location dot to
        /// MapKit, this builds a bare MKAnnotationView for every annotation.
        /// </summary>
        protected virtual MKAnnotationView GetViewForAnnotation(MKMapView mapView, IMKAnnotation annotation) => new MKAnnotationView { Annotation = annotation };

        void PinsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                mapView.RemoveAnnotations(mapView.Annotations);
                annotations.Clear();
            }
            foreach (Pin pin in e.OldItems ?? new Pin[0])
                if (annotations.Remove(pin, out var annotation)) mapView.RemoveAnnotations(annotation);
            foreach (Pin pin in e.NewItems ?? new Pin[0]) Add(pin);
        }

        void Add(Pin pin)
        {
            var annotation = new MKPointAnnotation { Title = pin.Label, Subtitle = pin.Address, Coordinate = new CLLocationCoordinate2D(pin.Position.Latitude, pin.Position.Longitude) };
            annotations[pin] = annotation;
            mapView.AddAnnotation(annotation);
        }

        void Show(MapSpan span)
        {
            if (span == null) return;
            var meters = 2 * span.Radius.Meters;
            mapView.SetRegion(MKCoordinateRegion.FromDistance(new CLLocationCoordinate2D(span.Center.Latitude, span.Center.Longitude), meters, meters), true);
        }
    }
}
