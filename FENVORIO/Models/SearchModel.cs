/*
 * Models the offender search. SearchModel is the response root, holding Offender records, the
 * Query behind them and status fields. SearchModel_New and Query_New hold a similar set of fields
 * under lowercase names without JSON attributes. Offender builds its display name, link text and
 * image record from its deserialized Name and URIs, and two static members on SearchModel hold
 * values shared by all instances.
 */
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Xamarin.Forms.Maps;


namespace FENVORIO.Models
{
	public class SearchModel
	{
		/// <summary>
		/// The setter lets Json.NET fill the array, and the lowercase offenders property reads it
		/// back.
		/// </summary>
		private Offender[] _offenders;
		[JsonProperty("offenders")]
		public Offender[] Offenders { set => _offenders = value; }
		private Query _query;
		[JsonProperty("query")]
		public Query Query { set => _query = value; }
		private string _statusMessage;
		[JsonProperty("statusMessage")]
		public string StatusMessage { set => _statusMessage = value; }
		private bool _useList;
		[JsonProperty("useList")]
		public bool UseList { set => _useList = value; }
		/// <summary>
		/// JsonIgnore keeps this getter from claiming the name "offenders" a second time, which
		/// Json.NET rejects as a duplicate member.
		/// </summary>
		[JsonIgnore]
		public Offender[] offenders => _offenders;
		/// <summary>
		/// status and count have no attribute, so their JSON keys are the property names as
		/// written.
		/// </summary>
		public string status { get; set; }
		public string count { get; set; }
		/// <summary>The radius in miles of the map's search around its position.</summary>
		public static double CurrentRadius { get; set; } = 5;
		/// <summary>The picture address of an offender without a picture.</summary>
		public static readonly string NullImageObject = string.Empty;
	}

	/// <summary>
	/// Holds the same query, status message and list flag as SearchModel, under lowercase names
	/// that serve as keys directly; every member is write-only.
	/// </summary>
	public class SearchModel_New
	{
		private Query_New _query;
		public Query_New query { set => _query = value; }
		private string _statusMessage;
		public string statusMessage { set => _statusMessage = value; }
		private bool _useList;
		public bool useList { set => _useList = value; }
	}

	public class Query_New
	{
		private string _agentCode;
		public string agentCode { set => _agentCode = value; }
		private string _address;
		public string address { set => _address = value; }
		private string _city;
		public string city { set => _city = value; }
		private string _state;
		public string state { set => _state = value; }
		private string _zip;
		public string zip { set => _zip = value; }
		private double _distance;
		public double distance { set => _distance = value; }
	}

	/// <summary>
	/// One offender record that can also be used as a map pin; the last three members derive their
	/// values from the deserialized ones.
	/// </summary>
	public class Offender : Pin
	{
		private Name _name;
		[JsonProperty("name")]
		public Name Name { get => _name; set => _name = value; }
		private Alias[] _aliases;
		[JsonProperty("aliases")]
		public Alias[] Aliases { get => _aliases; set => _aliases = value; }
		private string _gender;
		[JsonProperty("gender")]
		public string Gender { get => _gender; set => _gender = value; }
		private DateTimeOffset _dob;
		[JsonProperty("dob")]
		public DateTimeOffset Dob { get => _dob; set => _dob = value; }
		private string _age;
		[JsonProperty("age")]
		public string Age { get => _age; set => _age = value; }
		private Location[] _locations;
		[JsonProperty("locations")]
		public Location[] Locations { get => _locations; set => _locations = value; }
		private Uri _offenderUri;
		[JsonProperty("offenderUri")]
		public Uri OffenderUri { get => _offenderUri; set => _offenderUri = value; }
		private Uri _imageUri;
		[JsonProperty("imageUri")]
		public Uri ImageUri { get => _imageUri; set => _imageUri = value; }
		public string Tem_Image { get; }
		private bool _absconder;
		[JsonProperty("absconder")]
		public bool Absconder { get => _absconder; set => _absconder = value; }
		private bool _isAgeVisible;
		public bool IsAgeVisible { set => _isAgeVisible = value; }
		private string _full_name;
		public string Full_Name
		{
			// A name set explicitly wins. Otherwise the given name, middle name and surname are
			// joined with single spaces, skipping null or empty parts, so Ann/null/Lee gives "Ann
			// Lee" and a missing Name gives an empty string. Prefix is never included.
			get => _full_name ?? string.Join(" ", new[] { _name?.GivenName, _name?.MiddleName, _name?.SurName }.Where(n => !string.IsNullOrEmpty(n)));
			set => _full_name = value;
		}
		/// <summary>
		/// AbsoluteUri of the offender link, or null when none was read.
		/// </summary>
		public string Uri => _offenderUri?.AbsoluteUri;
		/// <summary>
		/// Builds a new OffenderExtra on each read, so changes to a returned instance are not kept;
		/// without an image URI it falls back to SearchModel.NullImageObject.
		/// </summary>
		public OffenderExtra Extra => new OffenderExtra { SmallImageURI = _imageUri?.AbsoluteUri ?? SearchModel.NullImageObject };
	}

	/// <summary>
	/// An alternate name with the same three parts as Name, but with no Pin base.
	/// </summary>
	public class Alias
	{
		private string _givenName;
		[JsonProperty("givenName")]
		public string GivenName { get => _givenName; set => _givenName = value; }
		private string _middleName;
		[JsonProperty("middleName")]
		public string MiddleName { get => _middleName; set => _middleName = value; }
		private string _surName;
		[JsonProperty("surName")]
		public string SurName { get => _surName; set => _surName = value; }
		public string First_Middle_Last_Name { get; }
		private bool _isLine;
		public bool IsLine { set => _isLine = value; }
	}

	/// <summary>
	/// Name parts read from the "name" object; it derives from Pin, but only its four strings are
	/// mapped.
	/// </summary>
	public class Name : Pin
	{
		private string _prefix;
		[JsonProperty("prefix")]
		public string Prefix { get => _prefix; set => _prefix = value; }
		private string _givenName;
		[JsonProperty("givenName")]
		public string GivenName { get => _givenName; set => _givenName = value; }
		private string _middleName;
		[JsonProperty("middleName")]
		public string MiddleName { get => _middleName; set => _middleName = value; }
		private string _surName;
		[JsonProperty("surName")]
		public string SurName { get => _surName; set => _surName = value; }
	}

	public class Query
	{
		private string _agentCode;
		[JsonProperty("agentCode")]
		public string AgentCode { set => _agentCode = value; }
		private string _firstName;
		[JsonProperty("firstName")]
		public string FirstName { set => _firstName = value; }
		private string _lastName;
		[JsonProperty("lastName")]
		public string LastName { set => _lastName = value; }
		private string _address;
		[JsonProperty("address")]
		public string Address { set => _address = value; }

		private string _city;
		[JsonProperty("city")]
		public string City { get => _city; set => _city = value; }
		private string _state;
		[JsonProperty("state")]
		public string State { get => _state; set => _state = value; }
		/// <summary>
		/// Zip is held as a number and goes through ParseStringConverter, not the default handling,
		/// when read or written.
		/// </summary>
		private long _zip;
		[JsonProperty("zip")]
		[JsonConverter(typeof(ParseStringConverter))]
		public long Zip { get => _zip; set => _zip = value; }
		/// <summary>
		/// Coordinates are strings; MapResult writes them with the invariant culture, so 40.5
		/// becomes "40.5" whatever the device locale.
		/// </summary>
		private string _longitude;
		[JsonProperty("longitude")]
		public string Longitude { get => _longitude; set => _longitude = value; }
		private string _latitude;
		[JsonProperty("latitude")]
		public string Latitude { get => _latitude; set => _latitude = value; }
		private string _distance;
		[JsonProperty("distance")]
		public string Distance { get => _distance; set => _distance = value; }
	}

	public class OffenderExtra
	{
		public string SmallImageURI { get; set; }
	}

	/// <summary>
	/// The same invariant-culture settings as ConverterApi.Settings, kept as a separate instance.
	/// </summary>
	internal static class Converter
	{
		public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			Culture = CultureInfo.InvariantCulture,
		};
	}
}
