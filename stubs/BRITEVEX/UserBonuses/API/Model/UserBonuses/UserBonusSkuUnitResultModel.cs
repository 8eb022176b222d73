// Stand-in for the framework's result of one granted-goods unit of a collected bonus
// (BRITEVEX.UserBonuses.API.Model.UserBonuses.UserBonusSkuUnitResultModel).
using BRITEVEX.UserBonuses.API.Model.Dto;
using Newtonsoft.Json;

namespace BRITEVEX.UserBonuses.API.Model.UserBonuses
{
    public class UserBonusSkuUnitResultModel
    {
        [JsonProperty("skuUnit")]
        public UserBonusSkuUnitDto SkuUnit { get; set; }

        /// <summary>What the server did for the unit (a game's result, a prize), as it sent it.</summary>
        [JsonProperty("rewardResult")]
        public UserBonusRewardResult RewardResult { get; set; }
    }
}
