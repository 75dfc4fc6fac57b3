/*
 * A map pin that also stores a URL and offender aliases and locations, all set only through
 * write-only properties.
 */
using Xamarin.Forms.Maps;
using static FENVORIO.Models.SearchModel;

namespace FENVORIO.Models
{
	public class CustomPin : Pin
	{
		private string _url;
		private Alias[] _aliases { get; set; }
		private Location[] _locations { get; set; }
		public string Url { set => _url = value; }
		public Alias[] Aliases { set => _aliases = value; }
		public Location[] Locations { set => _locations = value; }
	}
}
