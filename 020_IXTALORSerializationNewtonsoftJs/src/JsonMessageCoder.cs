/*
 * Turns message objects into JSON text and back with Newtonsoft.Json, wrapping any failure in a
 * MessageCoderException. Encoding uses default settings. Decoding adds one converter, built once
 * in the constructor and reused, which lets string-typed targets accept a JSON object and keep it
 * as compact JSON text.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace IXTALOR.Serialization.NewtonsoftJson
{
    public class JsonMessageCoder : IMessageCoder<string>
    {
        /// <summary>
        /// Passed only to Decode; Encode never uses it, so strings are written as ordinary JSON
        /// strings.
        /// </summary>
        private readonly JsonConverter[] _converters;

        public JsonMessageCoder()
        {
            _converters = new JsonConverter[] { new JObjectToStringConverter() };
        }

        public string Encode(object message)
        {
            try
            {
                return JsonConvert.SerializeObject(message);
            }
            catch (Exception ex)
            {
                throw new MessageCoderException("Failed to encode", ex);
            }
        }

        public object Decode(string payload, Type type)
        {
            try
            {
                return JsonConvert.DeserializeObject(payload, type, _converters);
            }
            catch (Exception ex)
            {
                throw new MessageCoderException("Failed to decode", ex);
            }
        }

        public class JObjectToStringConverter : JsonConverter<string>
        {
            /// <summary>
            /// Disabling writing leaves string output to the serializer's default handling, so
            /// WriteJson is not called.
            /// </summary>
            public override bool CanWrite => false;

            public override void WriteJson(JsonWriter writer, string value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }

            public override string ReadJson(JsonReader reader, Type objectType, string existingValue, bool hasExistingValue,
                JsonSerializer serializer)
            {
                switch (reader.TokenType)
                {
                    case JsonToken.StartObject:
                        // The object is read through its closing brace and re-emitted without
                        // whitespace, so { "a": 1 } becomes {"a":1}.
                        return JObject.Load(reader).ToString(Formatting.None);
                    case JsonToken.String:
                        return (string)reader.Value;
                    case JsonToken.StartArray:
                        // Arrays have no value, so they give null; the whole array is read past.
                        reader.Skip();
                        return null;
                    default:
                        // Numbers and booleans become their text form; null stays null.
                        return reader.Value?.ToString();
                }
            }
        }
    }
}
