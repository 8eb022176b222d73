/*
 * Reward entry holding a SKU id and two untyped payloads.
 */
using Newtonsoft.Json;
using SF.Common.Model;

namespace BRITEVEX.Stories.Model.Service
{
    using Dto.Service;

    public class StoryRewardModel
    {
        public readonly SkuId SkuId;
        public readonly object Result;
        public readonly object Data;

        public StoryRewardModel(SkuId skuId, object result, object data)
        {
            SkuId = skuId;
            Result = result;
            Data = data;
        }

        /// <summary>
        /// Inspects the argument, not this instance: it turns reward.Result into text with
        /// ToString, parses that as a bonus-game reward DTO and checks gameType for the
        /// case-sensitive substring "Booster".
        /// </summary>
        public bool IsBooster(StoryRewardModel reward)
        {
            var convertedModel = JsonConvert.DeserializeObject<StoryBonusGameRewardDto>(reward.Result.ToString());
            return convertedModel.gameType.Contains("Booster");
        }
    }
}
