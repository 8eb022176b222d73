/*
 * Chooses a visual state for pachinko SKU icons from a fixed list of customizers. Perform asks
 * each customizer in array order whether it handles the model's SKU id and lets the first match
 * set the icon, adding a badge only when the caller asks for one and the SKU is in the badge list.
 * PerformBundle applies Perform pairwise to matching arrays of icons and models.
 */
using System.Linq;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer;
using SF.Common.Model;

namespace BRITEVEX.Pachinko.View.IconCustomizer
{
    public static class PachinkoRewardIconCustomizer
    {
        /// <summary>
        /// Only the first customizer whose CanCustomize matches is used, so two customizers
        /// claiming the same id would leave the later one unused.
        /// </summary>
        private static readonly IPachinkoRewardCustomizer[] _rewardCustomizers = new IPachinkoRewardCustomizer[]
        {
            new PachinkoMiniGameRewardCustomizer(),
            new PachinkoLevelBoomRewardCustomizer(), 
            new PachinkoGameManiaRewardCustomizer(), 
            new PachinkoMegaBonanzaRewardCustomizer(), 
            new PachinkoGemsRewardCustomizer(), 
            new PachinkoCoinsRewardCustomizer(),
            new PachinkoBallsRewardCustomizer(),
            new PachinkoPiggyRewardCustomizer(),
            new PachinkoDiceRewardCustomizer(),
            new PachinkoCardRewardCustomizer(),
            new PachinkoMfeRewardCustomizer(),
            new PachinkoSicBoRewardCustomizer(),
            new PachinkoLionMiniGameRewardCustomizer(),
            new PachinkoPiggyPinataRewardCustomizer()
        };

        /// <summary>
        /// SKUs whose icon may show an active badge; Perform passes the badge flag only for these
        /// ids.
        /// </summary>
        private static readonly SkuId[] _skuIconsWithBadges = {
            SkuId.MegaBonanza,
            SkuId.Mfe,
            SkuId.Piggy,
            SkuId.PiggyPinata
        };

        /// <summary>
        /// Icons and models are paired by index, and mismatched lengths customize nothing. Badges
        /// are not requested and the per-icon results are discarded.
        /// </summary>
        public static void PerformBundle(PachinkoSkuIconView[] icons, PachinkoRewardModel[] models)
        {
            if (icons.Length != models.Length) return;

            for (var i = 0; i < icons.Length; i++)
            {
                Perform(icons[i], models[i]);
            }
        }
        
        /// <summary>
        /// Returns false when no customizer handles the SKU id. Otherwise it returns the matching
        /// customizer's result, which is false when the icon has no matching state.
        /// </summary>
        public static bool Perform(PachinkoSkuIconView icon, PachinkoRewardModel model, bool withBadges = false)
        {
            foreach (var customizer in _rewardCustomizers)
            {
                if (customizer.CanCustomize(model.SkuId))
                {
                    var needBadge = withBadges && _skuIconsWithBadges.Contains((SkuId) model.SkuId);
                    return customizer.TryCustomize(icon, model, needBadge);
                }
            }

            return false;
        }
    }
}
