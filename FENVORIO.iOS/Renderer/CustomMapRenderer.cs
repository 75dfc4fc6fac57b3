/*
 * Native iOS renderer for MyMap. When the element changes, it subscribes to MoveToMapRegionNotice
 * to recentre and zoom the map, and adds a single-tap recognizer that reports the selected pin's
 * position to the map's OnTap. For the first element it also routes annotation views to
 * GetViewForAnnotation and centres the map on DesiredPosition. It then stores that position
 * through QueryRepository and sends a "fetchpin" message carrying the same coordinates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using CoreGraphics;
using CoreLocation;
using Foundation;
using MapKit;
using FENVORIO.iOS.Renderer;
using FENVORIO.Models;
using FENVORIO.Repository;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Maps.iOS;
using Xamarin.Forms.Platform.iOS;
using Image = UIKit.UIImage;
using Map = FENVORIO.Views.MyMap;
[assembly: ExportRenderer(typeof(Map), typeof(CustomMapRenderer))]
namespace FENVORIO.iOS.Renderer
{
    public partial class CustomMapRenderer : MapRenderer
    {

        /// <summary>
        /// OnTap removes this view from the map whenever it appears among the map's subviews.
        /// </summary>
        UIView customPinView;
        List<Offender> customPins;
        List<Offender> annotations = new List<Offender>();
        MKAnnotationView annotationView;
        NSDictionary ScrolldictHeight;
        /// <summary>
        /// Subscription to the map's region-move notices. It is disposed on every element change
        /// before a new one is taken, so only the latest element's subscription stays live.
        /// </summary>
        IDisposable moveToMapRegion;
        /// <summary>
        /// Selects the annotation under a tap point. When more than one annotation is already
        /// selected, the first one is deselected before hit-testing begins.
        /// </summary>
        void OnTap2(UITapGestureRecognizer recognizer)
        {
            var mkView = (MKMapView)Control;
            if(mkView.SelectedAnnotations.Count() > 1)
            {
                mkView.DeselectAnnotation(mkView.SelectedAnnotations[0], true);
            }
            
            // A subview counts as hit when its centre is within 10 points of the tap on both axes.
            // For example, a centre at (100, 200) matches a tap at (105, 195).
            PointF point = (PointF)recognizer.LocationInView(Control);
            CGPoint tapPoint = new CGPoint(point.X, point.Y);
            UIView closestView = null;
            foreach (UIView view in Control.Subviews)
            {
                if (Math.Abs(view.Center.X - tapPoint.X) < 10.0 && Math.Abs(view.Center.Y - tapPoint.Y) < 10.0)
                { closestView = view; break; }
            }
            IMKAnnotation closestAnnotation = null;
            // Annotation frames are tested only when no subview centre matched. After a subview
            // match, closestAnnotation stays null and nothing is selected.
            if(closestView == null)
            {
                foreach (IMKAnnotation annotation in mkView.Annotations)
                {
                    // The user-location dot is skipped, so tapping it never selects it here.
                    if (annotation.GetType() == typeof(MKUserLocation))
                    {
                        continue;
                    }
                    MKAnnotationView annotationView = mkView.ViewForAnnotation(annotation);
                    RectangleF rect = new RectangleF((float)annotationView.Frame.X,
                                                     (float)annotationView.Frame.Y,
                                                     (float)annotationView.Frame.Width,
                                                     (float)annotationView.Frame.Height);
                    if (rect.Contains(point.X, point.Y))
                    {
                        closestAnnotation = annotation;
                        break;
                    }
                }
            }
           
           
            if (closestAnnotation != null)
            {
                mkView.SelectAnnotation(closestAnnotation, true);
            }
        }
        /// <summary>
        /// Runs on every single tap. If any annotation is selected, the first one's latitude and
        /// longitude go to the map's OnTap and that annotation is deselected, so the same pin can
        /// be tapped again.
        /// </summary>
        void OnTap(UITapGestureRecognizer recognizer)
        {
             

            var mkView = (MKMapView)Control;
            foreach (var view in mkView.Subviews.Where(v => v == customPinView))
            {
                view.RemoveFromSuperview();
            }

            IMKAnnotation[] annotations;
            if (mkView.SelectedAnnotations.Length < 1)
            {
                annotations = null;
            }
            else
            {



                var p = mkView.SelectedAnnotations;
                ((Map)Element).OnTap(new Xamarin.Forms.Maps.Position(p[0].Coordinate.Latitude, p[0].Coordinate.Longitude));
                mkView.DeselectAnnotation(p.FirstOrDefault(), true);

            }

        }
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            base.OnElementChanged(e);
            moveToMapRegion?.Dispose();
            // The native map is taken to be the first container subview that has gesture
            // recognizers. The code centres it on the notice's position and then adjusts the
            // selection and zoom.
            if (e.NewElement != null) moveToMapRegion = Map.MoveToMapRegionNotice.Subscribe(mLocation => {
                var mapView = (MKMapView)Container.Subviews.Where(v => (v.GestureRecognizers?.Length ?? 0) > 0).FirstOrDefault();
                

                mapView?.SetCenterCoordinate(new CLLocationCoordinate2D(mLocation.RawPosition.Latitude, mLocation.RawPosition.Longitude), true);

                try
                {
                    // The delegate is detached while annotations are deselected and the region
                    // changes, then reassigned, so these programmatic changes happen without it
                    // attached.
                    var u = mapView.Delegate;
                    mapView.Delegate = null;
                    var mkView = (MKMapView)Control;
                    // With more than one annotation selected, the deselection and zoom are skipped
                    // and only the centring above takes effect.
                    if (mkView.SelectedAnnotations.Length > 1) return;


                    foreach (var mm in mapView.Annotations)
                    {

                        mapView.DeselectAnnotation(mm, true);
                    }


                    // FromDistance takes metres, so this shows about 5 km north–south and 5 km
                    // east–west around the current centre.
                    mapView.SetRegion(MKCoordinateRegion.FromDistance(mapView.Region.Center, 5000, 5000), true);
                    mapView.Delegate = u;
                } catch(Exception exception)
                {

                }
            });
            // Without a native control there is nothing to attach the tap recognizer to.
            if (Control  == null) return;
            UITapGestureRecognizer TapGesture = new UITapGestureRecognizer(OnTap)
            {
                NumberOfTapsRequired = 1,
                NumberOfTouchesRequired = 1
            };
            Control?.AddGestureRecognizer(TapGesture);
            // Annotation setup, initial positioning and the pin fetch run only when there was no
            // previous element.
            if (e.OldElement != null)
            {
                return;
            }

            if (e.NewElement != null)
            {


                var formsMap = (FENVORIO.Views.MyMap)e.NewElement;

                var nativeMap = (MKMapView)Control;
                nativeMap.UserInteractionEnabled = true;
                
                // Annotation views come from this renderer's GetViewForAnnotation.
                nativeMap.GetViewForAnnotation = (mapView, annotation) =>
                {
                  return  GetViewForAnnotation(mapView, annotation);
                     
                };
                

                nativeMap.TintColor = UIColor.Red;
                 // Opens on a 5000 m by 5000 m region around DesiredPosition, then centres on that
                 // same point.
                 nativeMap.SetRegion( MKCoordinateRegion.FromDistance(  new CLLocationCoordinate2D(formsMap.DesiredPosition.Latitude, formsMap.DesiredPosition.Longitude), 5000, 5000 ), true);


                nativeMap.SetCenterCoordinate(new CLLocationCoordinate2D(formsMap.DesiredPosition.Latitude, formsMap.DesiredPosition.Longitude), true);
                FetchPins fetchPins = new FetchPins()
                {
                    latitude = formsMap.DesiredPosition.Latitude,
                    longitude = formsMap.DesiredPosition.Longitude
                };
                // The starting position is saved under the key "location" as a two-item list,
                // latitude first and longitude second.
                List<double> latlongs = new List<double>();
                latlongs.Add(formsMap.DesiredPosition.Latitude);
                latlongs.Add(formsMap.DesiredPosition.Longitude);
                QueryRepository.saveLocationValue("location", latlongs);
                fetchPins.latitude = formsMap.DesiredPosition.Latitude;
                fetchPins.longitude = formsMap.DesiredPosition.Longitude;
                

                // Any MessagingCenter subscriber to "fetchpin" with a FetchPins sender receives
                // the starting coordinates.
                MessagingCenter.Send<FetchPins>(fetchPins, "fetchpin");
          

            }
        }

        void configureDetailView(MKAnnotationView annotationView, IMKAnnotation annotation)
        {

        }
    }
}
