/*
 * Customizer for SKU id 200002 that prefers the generic "SKU_200002" state. If the icon lacks that
 * state, it tries a hero-specific key built from the reward's HeroId, "SKU_200002_{HeroId}", and
 * returns whether that state succeeded.
 */
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Rewards;

namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoLionMiniGameRewardCustomizer : PachinkoRewardSimpleCustomizer
    {
        private const string LionMiniGameStateTemplate = "SKU_{0}_{1}";

        public override int SkuId => 200002;
        
        public override bool TryCustomize(PachinkoSkuIconView icon, PachinkoRewardModel model, bool withActiveBadge = false)
        {
            var isSucceed = base.TryCustomize(icon, model);

            if (!isSucceed)
            {
                var reward = model.GetReward<PachinkoLionMiniGameRewardModel>();
                var stateKey = string.Format(LionMiniGameStateTemplate, model.SkuId, reward.HeroId);
                isSucceed = icon.TrySetState(stateKey);
            }

            return isSucceed;
        }
    }
}
