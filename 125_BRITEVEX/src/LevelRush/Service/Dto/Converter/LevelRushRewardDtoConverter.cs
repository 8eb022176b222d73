/*
 * Custom Json.NET reader for reward data. It fills the known boardId, mode and
 * coinsBucketMultiplier fields and keeps the whole JSON object as rawData, so fields without a
 * typed member are not lost. Writing is refused.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.LevelRush.Service.Dto.Converter
{
    public class LevelRushRewardDtoConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException("This method not supported for this class");
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // JObject.Load consumes the entire object from the reader, and the same instance is
            // kept as rawData below.
            var jsonObject = JObject.Load(reader);
            
            return new LevelRushRewardDataDto
            {
                boardId = jsonObject.Value<string>("boardId"),
                mode = jsonObject.Value<string>("mode"),
                coinsBucketMultiplier = jsonObject.Value<double>("coinsBucketMultiplier"),
                rawData = jsonObject
            };
        }

        public override bool CanConvert(Type objectType)
        {
            // IsSubclassOf is false for LevelRushRewardDataDto itself, so that class reaches this
            // converter through its JsonConverter attribute, which Json.NET uses without calling
            // CanConvert.
            return objectType.GetTypeInfo().IsSubclassOf(typeof(LevelRushRewardDataDto));
        }

        /// <summary>
        /// With CanWrite false, the serializer uses default serialization and never calls
        /// WriteJson.
        /// </summary>
        public override bool CanWrite => false;
    }
}
