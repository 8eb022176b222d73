// Stand-in for the framework's player bonus (BRITEVEX.UserBonuses.API.Model.UserBonuses.UserBonus). 009's
// IPowerUpData exposes one. A bonus waiting for the player: its id, its kind and whether it came from the new bonus
// frontend, as the user bonus service reads them from the server's list.
using BRITEVEX.Bonuses.API.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace BRITEVEX.UserBonuses.API.Model.UserBonuses
{
    public class UserBonus
    {
        [JsonProperty("bonusId")]
        public string BonusId { get; set; }

        [JsonProperty("bonusType"), JsonConverter(typeof(StringEnumConverter))]
        public BonusTypeId BonusType { get; set; }

        [JsonProperty("receivedFromNewBonusFrontend")]
        public bool ReceivedFromNewBonusFrontend { get; set; }
    }
}
