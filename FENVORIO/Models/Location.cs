/*
 * Describes one place with coordinates, address parts and display flags, each field bound to a
 * JSON key except the flags. It derives from Pin, so the same object can also be put on a map;
 * Offender, Geometry and Viewport all hold it.
 */
using FENVORIO.ViewModels;
using Newtonsoft.Json;
using Xamarin.Forms.Maps;

namespace FENVORIO.Models
{
	public class Location : Pin
	{
		private double _lat;
		/// <summary>
		/// GooglePlaceApi.MapResult reads Lat and Lng from the first candidate's geometry.
		/// </summary>
		[JsonProperty("lat")]
		public double Lat { get => _lat; set => _lat = value; }
		private double _lng;
		[JsonProperty("lng")]
		public double Lng   { get => _lng; set => _lng = value; }
		private string _name;
		[JsonProperty("name")]
		public string Name  { get => _name; set => _name = value; }
		private string _type;
		[JsonProperty("type")]
		public string Type  { get => _type; set => _type = value; }
		private string _streetAddress;
		[JsonProperty("streetAddress")]
		public string StreetAddress  { get => _streetAddress; set => _streetAddress = value; }
		private string _city;
		[JsonProperty("city")]
		public string City  { get => _city; set => _city = value; }
		private string _county;
		[JsonProperty("county")]
		public string County  { get => _county; set => _county = value; }
		private string _state;
		[JsonProperty("state")]
		public string State { get => _state; set => _state = value; }
		private double _latitude;
		[JsonProperty("latitude")]
		public double Latitude { get => _latitude; set => _latitude = value; }
		private double _longitude;
		/// <summary>
		/// When reading, Json.NET falls back to case-insensitive matching, so a "longitude" key
		/// still binds here; written output uses "Longitude".
		/// </summary>
		[JsonProperty("Longitude")]
		public double Longitude { get => _longitude; set => _longitude = value; }
		private string _zipCode;
		/// <summary>
		/// Ignore leaves out a null zipCode when writing, and on reading a null it keeps the
		/// current value.
		/// </summary>
		[JsonProperty("zipCode",NullValueHandling = NullValueHandling.Ignore)]
		public string ZipCode { get => _zipCode; set => _zipCode = value; }
		private bool _isLine;
		public bool IsLine { set => _isLine = value; }
		private bool _isLocationsLine;
		public bool IsLocationsLine { set => _isLocationsLine = value; }
		private bool _zipDot;
		public bool ZipDot { set => _zipDot = value; }
		private bool _cityDot;
		public bool CityDot { set => _cityDot = value; }
	}
}
