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
        private string id;
        private string url;
        private string age;
        private Name name;
        private Alias[] alias;
        private Location[] location;
        private Offender offender;
        private string gender;
        private DateTimeOffset dob;
        private Uri imageUri;
        private bool absconder;

        public string Id 
        { 
            get => id;
            set
            {
                id = value;
                
            }
        }

        public string Url
        {
            get => url;
            set
            {
                url = value;
                
            }
        }

        public string Age
        {
            get => age;
            set
            { age = value; }
        }
        public Name Name
        {
            get => name;
            set
            {
                name = value;
            }
        }
        public Alias[] Alias
        {
            get => alias;
            set
            {
                alias = value;
            }
        }
        public Location[] Location
        {
            get => location;
            set
            {
                location = value;
            }
        }
        public Offender Offender { get => offender; set
            {
                offender = value;

            } }

        public string Gender
        {
            get => gender;
            set
            {
                gender = value;
            }
        }

        public DateTimeOffset Dob
        {
            get => dob;
            set
            {
                dob = value;
            }
        }

        public Uri ImageUri
        {
            get => imageUri;
            set
            {
                imageUri = value;
            }
        }

        public bool Absconder
        {
            get => absconder;
            set
            {
                absconder = value;
            }
        }
    }
}
