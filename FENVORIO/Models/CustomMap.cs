/*
 * A map that raises its own Tap event for a tapped position. The position overload finds the first
 * pin at exactly that position, so MapPin is null when no pin matches, and passes the result on
 * through the overridable OnTap.
 */
using System;
using System.Linq;
using Xamarin.Forms.Maps;

namespace FENVORIO.Models
{
    public class CustomMap : Map
    {
        public event EventHandler<TapEventArgs> Tap;

        public void OnTap(Position coordinate)
        {
            OnTap(new TapEventArgs(coordinate) { MapPin = Pins.FirstOrDefault(p => p.Position.Equals(coordinate)) });
        }

        public CustomMap()
        {
        }

        public CustomMap(MapSpan region)
            : base(region)
        {
        }

        protected virtual void OnTap(TapEventArgs e)
        {
            EventHandler<TapEventArgs> handler = Tap;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
