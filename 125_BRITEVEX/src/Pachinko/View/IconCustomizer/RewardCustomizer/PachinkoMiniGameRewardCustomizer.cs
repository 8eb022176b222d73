/*
 * Customizer for SKU id 74 that customizes only wildcard mini-games, using the base state and the
 * requested badge.
 */
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Rewards;

namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoMiniGameRewardCustomizer : PachinkoRewardSimpleCustomizer
    {
        public override int SkuId => 74;

        public override bool TryCustomize(PachinkoSkuIconView icon, PachinkoRewardModel model, bool withActiveBadge = false)
        {
            // For a non-wildcard mini-game this returns true without touching the icon, so Perform
            // reports success.
            return !model.GetReward<PachinkoMiniGameRewardModel>().IsWildCardMiniGame
                || base.TryCustomize(icon, model, withActiveBadge);
        }
    }
}
