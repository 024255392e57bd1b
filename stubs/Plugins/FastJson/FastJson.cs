// Working replacement for the FastJson plug-in (a static JSON class), not the plug-in itself: the two calls the
// code makes (FastJson.Deserialize<T>, FastJson.Serialize) over System.Text.Json. Public fields are read and
// written as the code's data classes hold fields; a number or true/false read into a string gives its text
// (Ini.txt values are read back with Convert), and numbers written as strings are read into number fields.
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

public static class FastJson
{
    static readonly JsonSerializerOptions options = new JsonSerializerOptions
    {
        IncludeFields = true,
        NumberHandling = JsonNumberHandling.AllowReadingFromString,
        ReadCommentHandling = JsonCommentHandling.Skip,
        AllowTrailingCommas = true,
        Converters = { new LooseStringConverter() },
    };

    public static T Deserialize<T>(string json)
    {
        return JsonSerializer.Deserialize<T>(json, options);
    }

    public static string Serialize(object obj)
    {
        return JsonSerializer.Serialize(obj, obj == null ? typeof(object) : obj.GetType(), options);
    }

    // A string target takes any scalar: "0.02", 0.02 and true all read as text.
    class LooseStringConverter : JsonConverter<string>
    {
        public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.String: return reader.GetString();
                case JsonTokenType.Null: return null;
                case JsonTokenType.Number: return System.Text.Encoding.UTF8.GetString(reader.HasValueSequence ? System.Buffers.BuffersExtensions.ToArray(reader.ValueSequence) : reader.ValueSpan.ToArray());
                case JsonTokenType.True: return "true";
                case JsonTokenType.False: return "false";
                default: throw new JsonException("expected a string, found " + reader.TokenType);
            }
        }

        public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value);
        }
    }
}
