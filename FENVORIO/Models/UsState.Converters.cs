/*
 * Newtonsoft converters that read Gender, State, TypeEnum and Prefix from their JSON strings, and
 * long values sent as strings. Each CanConvert accepts both the plain and the nullable type, and a
 * JSON null reads as null.
 */
namespace FENVORIO.Models;

using System;

using Newtonsoft.Json;

// The reading half of the converters: enum values by name, and numbers written as strings.
internal partial class GenderConverter
{
    public override bool CanConvert(Type t) => t == typeof(Gender) || t == typeof(Gender?);
    public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer) => EnumReader.Read<Gender>(reader);
}

internal partial class StateConverter
{
    public override bool CanConvert(Type t) => t == typeof(State) || t == typeof(State?);
    public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer) => EnumReader.Read<State>(reader);
}

internal partial class TypeEnumConverter
{
    public override bool CanConvert(Type t) => t == typeof(TypeEnum) || t == typeof(TypeEnum?);
    public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer) => EnumReader.Read<TypeEnum>(reader);
}

internal partial class PrefixConverter
{
    public override bool CanConvert(Type t) => t == typeof(Prefix) || t == typeof(Prefix?);
    public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer) => EnumReader.Read<Prefix>(reader);
}

internal partial class ParseStringConverter
{
    public override bool CanConvert(Type t) => t == typeof(long) || t == typeof(long?);

    /// <summary>
    /// The token's value is turned into text before parsing, so both "42" and 42 read as 42; any
    /// other text throws FormatException.
    /// </summary>
    public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer) =>
        reader.TokenType == JsonToken.Null ? null : (object)long.Parse(Convert.ToString(reader.Value));
}

internal static class EnumReader
{
    /// <summary>
    /// Matching ignores case, and Enum.Parse also accepts numeric text; a name that matches no
    /// member throws ArgumentException.
    /// </summary>
    public static object Read<T>(JsonReader reader) where T : struct =>
        reader.TokenType == JsonToken.Null ? null : (object)Enum.Parse<T>(Convert.ToString(reader.Value), true);
}
