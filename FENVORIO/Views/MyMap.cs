/*
 * A map that also records a desired and a raw position; setting SearchList passes the map and the
 * search to MapHelper.ShowOnMap, which draws the pins.
 */
using System.Reactive.Subjects;
using FENVORIO.Models;
using FENVORIO.Services;
using Xamarin.Forms.Maps;

namespace FENVORIO.Views
{
    public class MyMap : CustomMap
    {
        /// <summary>Asks the native maps to move to a map's RawPosition.</summary>
        public static readonly Subject<MyMap> MoveToMapRegionNotice = new Subject<MyMap>();

        public Position DesiredPosition { get; set; }

        public Position RawPosition { get; set; }

        public MyMap SearchMap => this;

        public SearchModel SearchList { set => MapHelper.ShowOnMap(this, value); }
    }
}
