using System;
using Xamarin.Forms.Maps;

namespace FENVORIO.Models
{
	/// <summary>The map position at which the map asks for the offenders near it.</summary>
	public class FetchPins
	{
		public double latitude { get; set; }
		public double longitude { get; set; }
	}

	/// <summary>A map pin for one location of an offender.</summary>
	public class SexOffenderWebPin : Pin
	{
		/// <summary>
		/// The offender this pin shows; an offender gets one pin for each of their locations.
		/// </summary>
		public Offender Offender { get; set; }
		public string WebImage { get; set; }
		public Uri OffenderUri { get; set; }
	}
}
