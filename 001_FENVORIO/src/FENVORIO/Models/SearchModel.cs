using System;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Xamarin.Forms.Maps;
using Xamarin.Forms.PlatformConfiguration;


namespace FENVORIO.Models
{
	public class SearchModel
	{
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
	}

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

	public class Offender : Pin
	{
		private Name _name;
		[JsonProperty("name")]
		public Name Name { set => _name = value; }
		private Alias[] _aliases;
		[JsonProperty("aliases")]
		public Alias[] Aliases { set => _aliases = value; }
		private string _gender;
		[JsonProperty("gender")]
		public string Gender { set => _gender = value; }
		private DateTimeOffset _dob;
		[JsonProperty("dob")]
		public DateTimeOffset Dob { set => _dob = value; }
		private string _age;
		[JsonProperty("age")]
		public string Age { set => _age = value; }
		private Location[] _locations;
		[JsonProperty("locations")]
		public Location[] Locations { set => _locations = value; }
		private Uri _offenderUri;
		[JsonProperty("offenderUri")]
		public Uri OffenderUri { set => _offenderUri = value; }
		private Uri _imageUri;
		[JsonProperty("imageUri")]
		public Uri ImageUri { set => _imageUri = value; }
		public string Tem_Image { get; }
		private bool _absconder;
		[JsonProperty("absconder")]
		public bool Absconder { set => _absconder = value; }
		private bool _isAgeVisible;
		public bool IsAgeVisible { set => _isAgeVisible = value; }
		private string _full_name;
		public string Full_Name { set => _full_name = value; }
	}

	public class Alias
	{
		private string _givenName;
		[JsonProperty("givenName")]
		public string GivenName { set => _givenName = value; }
		private string _middleName;
		[JsonProperty("middleName")]
		public string MiddleName { set => _middleName = value; }
		private string _surName;
		[JsonProperty("surName")]
		public string SurName { set => _surName = value; }
		public string First_Middle_Last_Name { get; }
		private bool _isLine;
		public bool IsLine { set => _isLine = value; }
	}

	public class Name : Pin
	{
		private string _prefix;
		[JsonProperty("prefix")]
		public string Prefix { set => _prefix = value; }
		private string _givenName;
		[JsonProperty("givenName")]
		public string GivenName { set => _givenName = value; }
		private string _middleName;
		[JsonProperty("middleName")]
		public string MiddleName { set => _middleName = value; }
		private string _surName;
		[JsonProperty("surName")]
		public string SurName { set => _surName = value; }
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
		public string City { set => _city = value; }
		private string _state;
		[JsonProperty("state")]
		public string State { set => _state = value; }
		private long _zip;
		[JsonProperty("zip")]
		[JsonConverter(typeof(ParseStringConverter))]
		public long Zip { set => _zip = value; }
		private string _longitude;
		[JsonProperty("longitude")]
		public string Longitude { set => _longitude = value; }
		private string _latitude;
		[JsonProperty("latitude")]
		public string Latitude { set => _latitude = value; }
		private string _distance;
		[JsonProperty("distance")]
		public string Distance { set => _distance = value; }
	}

	internal static class Converter
	{
		public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			Culture = CultureInfo.InvariantCulture,
		};
	}
}
