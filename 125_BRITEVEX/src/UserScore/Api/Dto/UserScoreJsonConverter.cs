/*
 * Reads a balance response sent as one bare JSON value rather than an object. The current token's
 * value is converted to a double with invariant culture and wrapped in a new UserBalanceInfoDto,
 * so both 1234.5 and "1234.5" give 1234.5 coins. CanWrite is false, so Json.NET never calls
 * WriteJson when writing.
 */
using System;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json;

namespace BRITEVEX.UserScore.Api.Dto
{
    public class UserScoreJsonConverter : JsonConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var result = new UserBalanceInfoDto();
            result.coins = Convert.ToDouble(reader.Value, CultureInfo.InvariantCulture);
            return result;
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType.GetTypeInfo().IsSubclassOf(typeof(double));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override bool CanWrite => false;
    }
}
