/*
 * A MapKit annotation view that can carry an Offender record next to the native pin view. Of its
 * properties, only Offender has a getter, and it returns whatever was last assigned through its
 * setter. All the others are write-only.
 */
using System;
using MapKit;
using CoreLocation;
using FENVORIO.Interface;
using UIKit;
using Xamarin.Forms;
using FENVORIO.Models;
using FENVORIO.Repository;

namespace FENVORIO.iOS.Layout
{
    public class CustomMKAnnotationView : MKAnnotationView
    {
        private Offender offender;

        public string Id 
        { 
            set
            {
                
            }
        }

        public string Url
        {
            set
            {
                
            }
        }

        public string Age
        {
            set
            { }
        }
        public Name Name
        {
            set
            {
            }
        }
        public Alias[] Alias
        {
            set
            {
            }
        }
        public Location[] Location
        {
            set
            {
            }
        }
        /// <summary>
        /// The assigned value goes to the private offender field, and reads come straight back from
        /// that field.
        /// </summary>
        public Offender Offender { get => offender; set
            {
                offender = value;

            } }

        public string Gender
        {
            set
            {
            }
        }

        public DateTimeOffset Dob
        {
            set
            {
            }
        }

        public Uri ImageUri
        {
            set
            {
            }
        }

        public bool Absconder
        {
            set
            {
            }
        }
    }
}
