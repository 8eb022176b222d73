// Stand-in for the framework's running promotions (BRITEVEX.Promotions.Model.Promotions): a promotion by its kind, and
// whether it runs (a kind not held does not).
using System.Collections.Generic;

namespace BRITEVEX.Promotions.Model
{
    public class GamePromotions
    {
        private readonly Dictionary<GamePromotion, Promotion> _promotions = new Dictionary<GamePromotion, Promotion>();

        public GamePromotions(IEnumerable<Promotion> promotions)
        {
            foreach (var promotion in promotions)
                _promotions[promotion.Type] = promotion;
        }

        public bool IsEnabled(GamePromotion type, bool activeOnly = false) =>
            _promotions.TryGetValue(type, out var promotion) ? promotion.Enabled : false;

        /// <summary>Whether the promotion runs with the flag its data sets (e.g. "badge_on_piggy_popup": true).</summary>
        public bool IsEnabled(GamePromotion type, string flag) =>
            IsEnabled(type) && (bool?)Get(type).Data[flag] == true;

        /// <summary>The special bonus's (star dice's) promotion multiplier: its data's "multiplier", 1 when it has none.</summary>
        public double GetSpecialBonusPromotionMultiplier() =>
            (double?)Get(GamePromotion.Lootbox_star_dice)?.Data["multiplier"] ?? 1;

        public Promotion Get(GamePromotion type) => _promotions.TryGetValue(type, out var promotion) ? promotion : null;
    }
}
