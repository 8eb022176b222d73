// Stand-in for the bonuses framework's lion tap game bonus info (BRITEVEX.Bonuses.API.Models.SilverLionTapGameV2): the
// game (its guid) a tap game bonus starts.
using Newtonsoft.Json;

namespace BRITEVEX.Bonuses.API.Models.SilverLionTapGameV2
{
    public class SilverLionTapGameV2BonusInfo : BonusInfoBase
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
    }
}
