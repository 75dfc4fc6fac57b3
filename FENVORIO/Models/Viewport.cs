using Newtonsoft.Json;

namespace FENVORIO.Models
{
	/// <summary>
	/// Maps a JSON viewport's northeast and southwest corners as Location objects behind write-only
	/// properties.
	/// </summary>
	public class Viewport
	{
		private Location _northeast;
		[JsonProperty("northeast")]
		public Location Northeast { set => _northeast = value; }

		private Location _southwest;
		[JsonProperty("southwest")]
		public Location Southwest	{ set => _southwest = value; }

	}
}
