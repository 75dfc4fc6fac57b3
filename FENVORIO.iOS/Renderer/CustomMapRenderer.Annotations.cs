/*
 * Builds the iOS view for each map annotation. It finds the map's offender pin at the same
 * coordinates and copies that offender's fields onto a CustomMKAnnotationView. An annotation with
 * no such pin gets MapKit's default view.
 */
using System.Linq;
using FENVORIO.iOS.Layout;
using FENVORIO.Models;
using MapKit;

namespace FENVORIO.iOS.Renderer
{
    // The other half of CustomMapRenderer: each offender's pin becomes a CustomMKAnnotationView carrying its data.
    public partial class CustomMapRenderer
    {
        protected override MKAnnotationView GetViewForAnnotation(MKMapView mapView, IMKAnnotation annotation)
        {
            // Coordinates must match exactly; when several pins share a position, the first one in
            // Pins wins.
            var pin = ((FENVORIO.Views.MyMap)Element).Pins.OfType<SexOffenderWebPin>().FirstOrDefault(p =>
                p.Position.Latitude == annotation.Coordinate.Latitude && p.Position.Longitude == annotation.Coordinate.Longitude);
            var offender = pin?.Offender;
            if (offender == null)
            {
                return base.GetViewForAnnotation(mapView, annotation);
            }
            // Id is the last path segment of OffenderUri, so a path ending in /offenders/123 gives
            // 123.
            return new CustomMKAnnotationView
            {
                Annotation = annotation,
                Id = offender.OffenderUri?.Segments.LastOrDefault(),
                Url = offender.Uri,
                Age = offender.Age,
                Name = offender.Name,
                Alias = offender.Aliases,
                Location = offender.Locations,
                Offender = offender,
                Gender = offender.Gender,
                Dob = offender.Dob,
                ImageUri = offender.ImageUri,
                Absconder = offender.Absconder
            };
        }
    }
}
