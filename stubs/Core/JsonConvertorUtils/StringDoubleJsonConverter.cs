// Stand-in for the framework's Core.JsonConvertorUtils.StringDoubleJsonConverter: reads a number the server sends as a string (or as a number) into a double.
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace Core.JsonConvertorUtils
{
    public class StringDoubleJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(double) || objectType == typeof(double?);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return objectType == typeof(double?) ? null : (object)0d;
            if (reader.TokenType == JsonToken.String)
            {
                var text = (string)reader.Value;
                return string.IsNullOrEmpty(text) ? 0d : double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            return Convert.ToDouble(reader.Value, CultureInfo.InvariantCulture);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
            writer.WriteValue(Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
    }
}
