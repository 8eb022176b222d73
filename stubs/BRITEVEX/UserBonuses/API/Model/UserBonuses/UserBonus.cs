// Stand-in for the framework's player bonus (BRITEVEX.UserBonuses.API.Model.UserBonuses.UserBonus). 009's
// IPowerUpData exposes one. A bonus waiting for the player: its id, its kind, whether it came from the new bonus
// frontend and whether it is available to collect as it is (with no game of its own to play first), as the user
// bonus service reads them from the server's list, with what the bonus carries for its kind (GetBonusInfo).
using BRITEVEX.Bonuses.API.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace BRITEVEX.UserBonuses.API.Model.UserBonuses
{
    public class UserBonus
    {
        /// <summary>No bonus: what a search that finds none answers (125/SlotoHeroes's reward controller).</summary>
        public static readonly UserBonus Empty = new UserBonus();

        [JsonProperty("bonusId")]
        public string BonusId { get; set; }

        [JsonProperty("bonusType"), JsonConverter(typeof(StringEnumConverter))]
        public BonusTypeId BonusType { get; set; }

        [JsonProperty("receivedFromNewBonusFrontend")]
        public bool ReceivedFromNewBonusFrontend { get; set; }

        [JsonProperty("isAvailableToCollect")]
        public bool IsAvailableToCollect { get; set; }

        /// <summary>When the bonus was given (ms since the epoch).</summary>
        [JsonProperty("createdTs")]
        public long CreatedTs { get; set; }

        /// <summary>When the bonus expires (ms since the epoch; 0: it does not).</summary>
        [JsonProperty("expirationTs")]
        public long ExpirationTs { get; set; }

        /// <summary>What the bonus gives, by SKU.</summary>
        [JsonProperty("skuUnits")]
        public BRITEVEX.UserBonuses.API.Model.Dto.UserBonusSkuUnitDto[] SkuUnits { get; set; } = new BRITEVEX.UserBonuses.API.Model.Dto.UserBonusSkuUnitDto[0];

        /// <summary>The id that tells this bonus from every other the player was given.</summary>
        [JsonProperty("uniqueId")]
        public string UniqueId { get; set; }

        /// <summary>The SKU the bonus gives (that of its first SKU unit).</summary>
        public SF.Common.Model.SkuId BonusSkuId => SkuUnits != null && SkuUnits.Length > 0 ? SkuUnits[0].skuId : default(SF.Common.Model.SkuId);

        [JsonProperty("bonusInfo")]
        private Newtonsoft.Json.Linq.JObject _bonusInfo;

        /// <summary>
        /// The value the bonus gives: its bonus info's "amount" when it carries one (e.g. the coins of a rewarded
        /// video's reward), else the amount of its coins SKU units (e.g. a card bingo line's coins); 0 when neither.
        /// </summary>
        public double GetBonusValue()
        {
            var amount = _bonusInfo?.Value<double?>("amount");
            if (amount.HasValue)
                return amount.Value;
            double coins = 0;
            foreach (var unit in SkuUnits ?? new BRITEVEX.UserBonuses.API.Model.Dto.UserBonusSkuUnitDto[0])
            {
                if (unit?.skuId == SF.Common.Model.SkuId.Coins && unit.skuData != null)
                    coins += unit.skuData.amount;
            }

            return coins;
        }

        /// <summary>What the bonus carries for its kind, as T (default when it carries nothing).</summary>
        public T GetBonusInfo<T>() => _bonusInfo == null ? default(T) : _bonusInfo.ToObject<T>();
    }
}
