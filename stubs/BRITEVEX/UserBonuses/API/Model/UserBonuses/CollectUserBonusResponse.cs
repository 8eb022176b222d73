// Stand-in for the framework's answer to a bonus collect (BRITEVEX.UserBonuses.API.Model.UserBonuses
// .CollectUserBonusResponse): what the server granted, unit by unit, the balance after it, and the collected bonus.
using Newtonsoft.Json;

namespace BRITEVEX.UserBonuses.API.Model.UserBonuses
{
    public class CollectUserBonusResponse
    {
        [JsonProperty("skuUnitResults")]
        public UserBonusSkuUnitResultModel[] SkuUnitResults { get; set; } = new UserBonusSkuUnitResultModel[0];

        /// <summary>The player's balance after the collect.</summary>
        [JsonProperty("balance")]
        public double balance;

        /// <summary>The collected bonus (the one asked for when the server does not name it).</summary>
        [JsonProperty("bonusId")]
        public string BonusId { get; set; }

        /// <summary>What the bonus gave (its first SKU).</summary>
        [JsonProperty("bonusSkuId")]
        public int BonusSkuId { get; set; }

        [JsonProperty("bonusInfo")]
        private Newtonsoft.Json.Linq.JObject _bonusInfo;

        /// <summary>What the collected bonus carries for its kind, read as the type asked for (default when it carries none).</summary>
        public T GetBonusInfo<T>() => _bonusInfo == null ? default(T) : _bonusInfo.ToObject<T>();

        [JsonProperty("bonusType"), JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public BRITEVEX.Bonuses.API.Models.BonusTypeId BonusType { get; set; }
    }
}
