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
    }
}
