using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENVORIO.Helper;
using FENVORIO.Models;
using FENVORIO.Services;
using FENVORIO.ViewModels;

namespace FENVORIO.Models
{
	public class GooglePlaceApi
	{
		/// <summary>
		/// JSON fills these through setter-only properties, and MapResult is their only reader.
		/// </summary>
		private Candidate[] _candidates { get; set; }
		[JsonProperty("candidates")]
		public Candidate[] Candidates { set => _candidates = value; }
		private string _status { get; set; }
		[JsonProperty("status")]
		public string Status{ set => _status = value; }
		/// <summary>
		/// Also sizes the suggestion view at 44 per row: 3 suggestions give 132.
		/// </summary>
		private List<string> _suggestions = new List<string>();

		/// <summary>Finds the place named by the text (Google's findplacefromtext).</summary>
		public async Task GeCoder(string text)
		{
			// PopulateObject overwrites only the fields present, and a null answer changes
			// nothing, so an earlier result can remain.
			string json = await RestClient.Instance.GetStream(Constant.PlaceUrl + "?input=" + Uri.EscapeDataString(text ?? "") + "&inputtype=textquery&fields=geometry&key=YOUR_GOOGLE_API_KEY");
			if (json != null) JsonConvert.PopulateObject(json, this);
		}

		/// <summary>The addresses suggested by the autocomplete answer.</summary>
		public List<string> SetResultList(string json)
		{
			// Each feature's properties.formatted becomes one suggestion, in answer order.
			_suggestions = json == null ? new List<string>() : JObject.Parse(json)["features"].Select(f => (string)f["properties"]["formatted"]).ToList();
			return _suggestions;
		}

		/// <summary>The height of the suggestion list: one row per suggestion.</summary>
		public double HeightSet() => _suggestions.Count * 44;

		/// <summary>A search query at the place found, or null when none was found.</summary>
		public Query MapResult()
		{
			// Only status "OK" and the first candidate count.
			var location = _status == "OK" ? _candidates?.FirstOrDefault()?.Geometry?.Location : null;
			// Invariant culture keeps the decimal point, so 40.5 is written "40.5", never "40,5".
			return location == null ? null : new Query
			{
				Latitude = location.Lat.ToString(CultureInfo.InvariantCulture),
				Longitude = location.Lng.ToString(CultureInfo.InvariantCulture)
			};
		}
	}
}
