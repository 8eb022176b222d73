// Stand-in for the framework's user bonus helpers (BRITEVEX.UserBonuses.API): the value a bonus gives (its bonus
// info's "amount", e.g. the coins of a rewarded video's reward; 0 when it carries none).
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.UserBonuses.API
{
    public static class UserBonusExtensions
    {
        public static double GetBonusValue(this UserBonus bonus) => bonus?.GetBonusInfo<JObject>()?.Value<double?>("amount") ?? 0;
    }
}
