// Stand-in for the framework's Core.JsonConvertorUtils.StringIntArrayJsonConverter: reads an array whose numbers the server sends as strings (or as numbers) into an int[].
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Core.JsonConvertorUtils
{
    public class StringIntArrayJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(int[]);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            return JArray.Load(reader).Select(v => int.Parse(v.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture)).ToArray();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteStartArray();
            foreach (var number in (IEnumerable<int>)value)
                writer.WriteValue(number.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndArray();
        }
    }
}
