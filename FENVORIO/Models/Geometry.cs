/*
 * Maps a JSON geometry object: a readable location holding the coordinates, and a viewport that is
 * only stored.
 */
using Newtonsoft.Json;
using Xamarin.Forms.Maps;

namespace FENVORIO.Models
{
	public class Geometry
	{
		private Location _location;
		[JsonProperty("location")]
		public Location Location { get => _location; set => _location = value; }
		private Viewport _viewport;
		[JsonProperty("viewport")]
		public Viewport Viewport { set => _viewport = value; }
	}
}
