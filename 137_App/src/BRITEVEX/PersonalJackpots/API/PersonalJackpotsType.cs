using System;
using Newtonsoft.Json;

namespace BRITEVEX.PersonalJackpots.API
{
    /// <summary>
    /// A jackpot amount in coins (whole coins). The server sends it as a plain number; slot components take part of it
    /// away in place when a jackpot is won (Subtract).
    /// </summary>
    [JsonConverter(typeof(PersonalJackpotsTypeConverter))]
    public class PersonalJackpotsType
    {
        public PersonalJackpotsType(long value)
        {
            Value = value;
        }

        public PersonalJackpotsType(double value)
        {
            Value = (long)value;
        }

        public long Value { get; private set; }

        public void Subtract(PersonalJackpotsType other)
        {
            Value -= other.Value;
        }

        public override string ToString()
        {
            return Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The amount as a number (machine 478's jackpot popup casts it).</summary>
        public static explicit operator double(PersonalJackpotsType amount)
        {
            return amount.Value;
        }
    }

    /// <summary>
    /// Reads and writes a PersonalJackpotsType as the number it holds.
    /// </summary>
    public class PersonalJackpotsTypeConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(PersonalJackpotsType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            return new PersonalJackpotsType(Convert.ToDouble(reader.Value, System.Globalization.CultureInfo.InvariantCulture));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(((PersonalJackpotsType)value).Value);
        }
    }
}
