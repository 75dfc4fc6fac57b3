/*
 * Holds JSON converter types and small value types for a model. Each converter class exposes one
 * shared Singleton instance. USState wraps a single name fixed at construction and returns it
 * through two read-only properties. The enums list fixed named values.
 */
namespace FENVORIO.Models;


using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

internal partial class GenderConverter : JsonConverter
{
    public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
    {
    }
    /// <summary>
    /// One shared instance, created when the class is first used, so callers can reuse it instead
    /// of creating a converter each time.
    /// </summary>
    public static readonly GenderConverter Singleton = new GenderConverter();
}

internal partial class StateConverter : JsonConverter
{
    public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
    {
    }
    public static readonly StateConverter Singleton = new StateConverter();
}

internal partial class TypeEnumConverter : JsonConverter
{
    public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
    {
    }
    public static readonly TypeEnumConverter Singleton = new TypeEnumConverter();
}

internal partial class ParseStringConverter : JsonConverter
{
    public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
    {
    }
    public static readonly ParseStringConverter Singleton = new ParseStringConverter();
}

internal partial class PrefixConverter : JsonConverter
{
    public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
    {
    }
    public static readonly PrefixConverter Singleton = new PrefixConverter();
}

public class USState
{
    public string Name { set { } }
    private string name;

    public USState(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// Text and State both return the name given to the constructor; the field is private and the
    /// Name setter stores nothing, so the value never changes.
    /// </summary>
    public string Text => name;

    public string State => name;
}

public enum Gender
{
    Female,
    Male,
    Other
}

public enum Prefix
{
    Miss,
    Mr,
    Mrs,
    Ms
}

public enum State
{
    Fl
}

public enum TypeEnum
{
    E,
    R
}
