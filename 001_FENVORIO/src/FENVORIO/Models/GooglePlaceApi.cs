using Newtonsoft.Json;
using FENVORIO.Models;
using FENVORIO.ViewModels;

namespace FENVORIO.Models
{
	public class GooglePlaceApi
	{
		private Candidate[] _candidates { get; set; }
		[JsonProperty("candidates")]
		public Candidate[] Candidates { set => _candidates = value; }
		private string _status { get; set; }
		[JsonProperty("status")]
		public string Status{ set => _status = value; }
	}
}
