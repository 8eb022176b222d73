/*
 * Customizer for SKU id 43 that tries the state "SKU_43_{card type}" and then "SKU_43_SIMPLE".
 * After whichever state the icon accepts first, it sets the card's rareness state.
 */
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Rewards;

namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoCardRewardCustomizer : IPachinkoRewardCustomizer
    {
        private const string StateTemplate = "SKU_{0}_{1}";
        private const string RarenessStateTemplate = "rareness_{0}";
        private const string SimpleType = "SIMPLE";

        public bool CanCustomize(int skuId)
        {
            return skuId == 43;
        }

        /// <summary>
        /// Returns false only when both state keys are missing. Rareness is set only after a state
        /// succeeds, so a failed icon keeps its card state unchanged.
        /// </summary>
        public bool TryCustomize(PachinkoSkuIconView icon, PachinkoRewardModel model, bool withActiveBadge = false)
        {
            var stateKey = string.Format(StateTemplate, model.SkuId, model.GetReward<PachinkoCardRewardModel>().Type);
            if (icon.TrySetState(stateKey))
            {
                SetRareness(icon, model);
                return true;
            }

            stateKey = string.Format(StateTemplate, model.SkuId, SimpleType);
            if (icon.TrySetState(stateKey))
            {
                SetRareness(icon, model);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds "rareness_{Rareness}" from the card reward and passes it to the icon's card
        /// state.
        /// </summary>
        private void SetRareness(PachinkoSkuIconView icon, PachinkoRewardModel model)
        {
            var cardRareness = model.GetReward<PachinkoCardRewardModel>().Rareness;
            var rarenessStateKey = string.Format(RarenessStateTemplate, cardRareness);

            icon.SetCardState(rarenessStateKey);
        }
    }
}
