/*
 * Carries one search candidate's geometry, filled from the JSON "geometry" key.
 */
using Newtonsoft.Json;

namespace FENVORIO.Models
{
	public class Candidate
	{
		private Geometry _geometry { get; set; }
		[JsonProperty("geometry")]
		public Geometry Geometry { get => _geometry; set => _geometry = value; }
	}
}
