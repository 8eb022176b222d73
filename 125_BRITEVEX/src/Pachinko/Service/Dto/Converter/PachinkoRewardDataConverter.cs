/*
 * Deserializes reward entries by reading skuId and depleted directly and then materializing the
 * data object as the subtype that SkuRewardsMap lists for that skuId. ReadJson loads the whole
 * entry into a JObject first so it can look up skuId before touching data. GetBenefitDataType
 * supplies the target type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRITEVEX.Pachinko.Service.Dto.Rewards;

namespace BRITEVEX.Pachinko.Service.Dto.Converter
{
    public class PachinkoRewardDataConverter : JsonConverter
    {
        /// <summary>
        /// Unlisted skuIds fall back to the base data type; for example, 74 reads as
        /// PachinkoMiniGameRewardDto, while 118 reads as PachinkoRewardDataDto with only amount.
        /// </summary>
        private static readonly Dictionary<int, Type> SkuRewardsMap = new Dictionary<int, Type>
        {
            {0, typeof(PachinkoCoinsRewardDataDto)},
            {26, typeof(PachinkoMegaBonanzaRewardDataDto)},
            {27, typeof(PachinkoLevelBoomRewardDataDto)},
            {35, typeof(PachinkoDiceRewardDataDto)},
            {37, typeof(PachinkoGemsRewardDataDto)},
            {43, typeof(PachinkoCardsRewardDataDto)},
            {64, typeof(PachinkoGameManiaRewardDto)},
            {74, typeof(PachinkoMiniGameRewardDto)},
            {115, typeof(PachinkoSicBoRewardDataDto)},
            {117, typeof(PachinkoMfeRewardDataDto)},
            {200002, typeof(PachinkoLionMiniGameRewardDto)}
        };

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var rewardDto = new PachinkoRewardsDto();
            var jObject = JObject.Load(reader);

            var skuId = jObject.Value<int>(nameof(PachinkoRewardsDto.skuId));
            var depleted = jObject.Value<bool>(nameof(PachinkoRewardsDto.depleted));
            var dataType = GetBenefitDataType(skuId);

            rewardDto.skuId = skuId;
            rewardDto.depleted = depleted;

            // A missing data property leaves data null; the token is converted with ToObject
            // without the passed serializer, so that serializer's settings are not used here.
            var dataToken = jObject.GetValue(nameof(PachinkoRewardsDto.data));
            rewardDto.data = dataToken?.ToObject(dataType) as PachinkoRewardDataDto;

            return rewardDto;
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType.GetTypeInfo().IsSubclassOf(typeof(PachinkoRewardDataDto));
        }

        private static Type GetBenefitDataType(int skuId)
        {
            if (!SkuRewardsMap.TryGetValue(skuId, out var dataType))
            {
                return typeof(PachinkoRewardDataDto);
            }

            return dataType;
        }
    }
}
