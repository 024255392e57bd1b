/*
 * Parses the text once into a JsonDocument and then builds the result by hand. ReadValue looks at
 * the target type, picks a branch, and calls itself for each array item, list item and object
 * member, passing that member's own type. Types are tested in a fixed order, with null first and
 * plain objects last. Nothing is cached, so every field and property lookup goes through
 * reflection again for each row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace MELVERIX
{
    /// <summary>
    /// Turns a config table's JSON (an array of row objects) into an array of row classes, as
    /// CfgManager loads them. A key fills the public field or settable property of the same name
    /// (case ignored); keys with no member are skipped. Table exports write numbers and text either
    /// way round, so a number read into a string field keeps its text, a quoted number read into a
    /// number field is parsed, and an empty string or null leaves the default value.
    /// </summary>
    public static class JsonUtil
    {
        public static T[] JsonToClasses<T>(string content)
        {
            return (T[])JsonToClasses(content, typeof(T[]));
        }

        /// <summary>
        /// arrayType is the array type to build, e.g. typeof(TaskCfg[]).
        /// </summary>
        public static object JsonToClasses(string content, Type arrayType)
        {
            // Trailing commas and comments in the table text are accepted. Every value is read
            // inside the using block, because JsonElement values stop working once their document
            // is disposed.
            using (JsonDocument doc = JsonDocument.Parse(content, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
            {
                return ReadValue(doc.RootElement, arrayType);
            }
        }

        private static object ReadValue(JsonElement element, Type type)
        {
            if (element.ValueKind == JsonValueKind.Null || element.ValueKind == JsonValueKind.Undefined)
            {
                // A null gives 0 or false for a value type and null for anything else, so a null
                // number in a row reads as 0.
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            if (type == typeof(string))
            {
                // A JSON number 15 read into a string field becomes the text "15"; an object or
                // array becomes its raw JSON text.
                return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText();
            }

            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                // A value that is not an array gives an empty array rather than null.
                if (element.ValueKind != JsonValueKind.Array)
                {
                    return Array.CreateInstance(elementType, 0);
                }
                Array array = Array.CreateInstance(elementType, element.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in element.EnumerateArray())
                {
                    array.SetValue(ReadValue(item, elementType), i++);
                }
                return array;
            }

            // Only List<T> itself matches here; other collection types fall through to the object
            // path below.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type elementType = type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(type);
                // Anything but a JSON array leaves the new list empty.
                if (element.ValueKind == JsonValueKind.Array)
                {
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        list.Add(ReadValue(item, elementType));
                    }
                }
                return list;
            }

            if (type.IsEnum)
            {
                // A quoted enum value is tried first as a number, so "2" gives the member with
                // value 2, and then as a member name with case ignored. An unknown name throws
                // from Enum.Parse.
                if (element.ValueKind == JsonValueKind.String)
                {
                    string text = element.GetString();
                    if (string.IsNullOrEmpty(text))
                    {
                        return Activator.CreateInstance(type);
                    }
                    long number;
                    if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    {
                        return Enum.ToObject(type, number);
                    }
                    return Enum.Parse(type, text, true);
                }
                return Enum.ToObject(type, element.GetInt64());
            }

            // Bool is tested before the primitive branch because bool counts as primitive, and
            // double.Parse would reject "true".
            if (type == typeof(bool))
            {
                switch (element.ValueKind)
                {
                    case JsonValueKind.True: return true;
                    case JsonValueKind.False: return false;
                    // Any non-zero number is true, so 2 gives true and 0 gives false.
                    case JsonValueKind.Number: return element.GetDouble() != 0;
                    default:
                        string text = element.GetString();
                        // Only "1" and "true" (in any case) give true; "0", "yes" and any other
                        // text give false.
                        return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
                }
            }

            // Every number passes through double: the text "12" or the number 12 becomes 12.0 and
            // is then converted to the field type. Convert rounds rather than cuts, so 2.6 read
            // into an int gives 3, and a value too big for the type, such as 300 for a byte,
            // throws.
            if (type.IsPrimitive || type == typeof(decimal))
            {
                string text = element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText();
                if (string.IsNullOrEmpty(text))
                {
                    return Activator.CreateInstance(type);
                }
                return Convert.ChangeType(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
            }

            // A scalar where a class is wanted gives null, or a default struct, instead of
            // failing.
            if (element.ValueKind != JsonValueKind.Object)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            // Classes need a public parameterless constructor; members the JSON omits keep
            // whatever that constructor or their initializers set.
            object obj = Activator.CreateInstance(type);
            foreach (JsonProperty property in element.EnumerateObject())
            {
                // A public field wins over a property of the same name; a readonly field is passed
                // over and the property is tried instead.
                FieldInfo field = type.GetField(property.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (field != null && !field.IsInitOnly)
                {
                    field.SetValue(obj, ReadValue(property.Value, field.FieldType));
                    continue;
                }
                PropertyInfo prop = type.GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                // A property without a setter is skipped, just like a key with no member.
                if (prop != null && prop.CanWrite)
                {
                    prop.SetValue(obj, ReadValue(property.Value, prop.PropertyType));
                }
            }
            return obj;
        }
    }
}
