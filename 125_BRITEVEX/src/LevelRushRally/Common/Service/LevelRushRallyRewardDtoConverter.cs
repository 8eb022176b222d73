/*
 * Reads reward JSON objects into LevelRushRallyRewardDataDto by taking the skuId field and keeping
 * the data field as a raw value. Writing is turned off.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRITEVEX.LevelRushRally.Common.Service.Dto;

namespace BRITEVEX.LevelRushRally.Common.Service
{
    public class LevelRushRallyRewardDtoConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {                    
            // CanWrite returns false, so Json.NET does not call this method during serialization.
            throw new  NotSupportedException("This method not supported for this class");
        }

        public override object ReadJson(
            JsonReader reader, 
            Type objectType, 
            object existingValue, 
            JsonSerializer serializer)
        {
            // The whole object is loaded first, so its fields can be read by name in any order.
            var obj = JObject.Load(reader);

            // The JSON key is "data" while the field is rawData, and its contents are not
            // interpreted here.
            var returnObject = new LevelRushRallyRewardDataDto
            {
                skuId = obj.Value<int>("skuId"),
                rawData = obj.Value<object>("data")
            };

            return returnObject;
        }
        
        public override bool CanConvert(Type objectType)
        {
            return objectType.GetTypeInfo().IsSubclassOf(typeof(LevelRushRallyRewardDataDto));
        }

        public override bool CanWrite => false;
    }
}
