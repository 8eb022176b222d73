// Stand-in for the framework's answer to a bonus collect (BRITEVEX.UserBonuses.API.Model.UserBonuses
// .CollectUserBonusResponse): what the server granted, unit by unit.
using Newtonsoft.Json;

namespace BRITEVEX.UserBonuses.API.Model.UserBonuses
{
    public class CollectUserBonusResponse
    {
        [JsonProperty("skuUnitResults")]
        public UserBonusSkuUnitResultModel[] SkuUnitResults { get; set; } = new UserBonusSkuUnitResultModel[0];
    }
}
