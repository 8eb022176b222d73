// Stand-in for the framework's store bonus info (BRITEVEX.Bonuses.API.Models.StoreBonus.StoreBonusInfo): what the store
// bonus's info says: whether it can be collected now.
using Newtonsoft.Json;

namespace BRITEVEX.Bonuses.API.Models.StoreBonus
{
    public class StoreBonusInfo
    {
        [JsonProperty("isActive")]
        public bool IsActive { get; set; }
    }
}
