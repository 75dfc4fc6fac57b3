/*
 * Shares Json.NET settings with the invariant culture, so parsing ignores the device's locale.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Globalization;

namespace FENVORIO.Models
{
	internal static class ConverterApi
	{
		public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			Culture = CultureInfo.InvariantCulture,
		};
	}
}
