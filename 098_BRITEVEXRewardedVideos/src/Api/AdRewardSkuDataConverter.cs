/*
 * Custom Newtonsoft.Json reader for reward entries. It loads the entry as a JObject and reads the
 * numeric skuId. It then looks up a concrete data type for that sku in a static map and
 * deserializes the nested "data" object into that type. Skus missing from the map fall back to the
 * base data type, so unknown rewards still deserialize, just without sku-specific fields.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SF.Common.Model;
using BRITEVEX.RewardedVideos.Api.Dto;

namespace BRITEVEX.RewardedVideos.Api
{
    public class AdRewardSkuDataConverter : JsonConverter
    {
        /// <summary>
        /// Coins is the only sku with its own type; any sku not listed here is read as the plain
        /// base type.
        /// </summary>
        private static readonly Dictionary<SkuId, Type> AdRewardTypeMap = new Dictionary<SkuId, Type>()
        {
            {SkuId.Coins, typeof(AdRewardCoinsDataDto)},
        };

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var result = new AdRewardInfoDto();
            JObject paymentData = JObject.Load(reader);
            var skuId = paymentData.Value<int>("skuId");
            var skuDataType = GetAdRewardDataType((SkuId) skuId);
            
            var dataObj = paymentData.GetValue("data");
            result.skuId = skuId;
            // A missing "data" field leaves data null. If the result of ToObject is not an
            // AdRewardSkuDataDto, the "as" cast also gives null.
            result.data = dataObj?.ToObject(skuDataType) as AdRewardSkuDataDto;
            
            return result;
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Dto.AdRewardInfoDto);
        }
        
        private static Type GetAdRewardDataType(SkuId skuId)
        {
            if (!AdRewardTypeMap.TryGetValue(skuId, out var adRewardDataDtoType))
            {
                return typeof(AdRewardSkuDataDto);
            }
            return adRewardDataDtoType;
        }
    }
}
