// Stand-in for the user bonuses framework's reward result (BRITEVEX.UserBonuses.API.Model.UserBonuses): what the server
// did for a collected SKU unit, as it sent it.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.UserBonuses.API.Model.UserBonuses
{
    public class UserBonusRewardResult
    {
        [JsonProperty("result")]
        public JToken Result { get; set; }
    }
}
