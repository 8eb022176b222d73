// Stand-in for the user bonuses framework's bonus helpers (BRITEVEX.UserBonuses.API.Extension): the amount a bonus
// carries, the time left before it expires (from its expirationTs), whether it has expired, and whether it is a
// pachinko bonus of the heat kind.
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.UserBonuses.API.Extension
{
    public static class UserBonusStateExtensions
    {
        /// <summary>The amount the bonus carries in its info, when it carries one.</summary>
        public static bool TryGetBonusValue(this UserBonus bonus, out double value)
        {
            var amount = bonus?.GetBonusInfo<JObject>()?.Value<double?>("amount");
            value = amount ?? 0;
            return amount.HasValue;
        }

        /// <summary>The time left before the bonus expires (a long time for a bonus that does not expire).</summary>
        public static System.TimeSpan TimeToExpiration(this UserBonus bonus) =>
            bonus.ExpirationTs <= 0
                ? System.TimeSpan.MaxValue
                : System.DateTimeOffset.FromUnixTimeMilliseconds(bonus.ExpirationTs) - System.DateTimeOffset.UtcNow;

        public static bool IsExpired(this UserBonus bonus) => bonus.ExpirationTs > 0 && bonus.TimeToExpiration() <= System.TimeSpan.Zero;

        /// <summary>Whether the bonus is a pachinko bonus of the heat kind.</summary>
        public static bool IsPachinkoHeatUserBonus(this UserBonus bonus) => bonus.BonusType == BRITEVEX.Bonuses.API.Models.BonusTypeId.BallinkoHeat;
    }
}
