/*
 * Bundles the SKU icon factory and the rewards provider that SagaStepTooltipPresenter uses to
 * build its reward slots and fill them for each prize step.
 */
using JetBrains.Annotations;
using BRITEVEX.Saga.Rewards;
using BRITEVEX.SkuHandler.API.Factory;

namespace BRITEVEX.Saga.View.Island.Tooltip
{
    public class SagaStepTooltipPresenterParameters
    {
        public readonly IScrollSkuIconFactory SkuIconFactory;
        public readonly SagaRewardsProvider RewardsProvider;

        public SagaStepTooltipPresenterParameters ([NotNull] IScrollSkuIconFactory skuIconFactory, [NotNull] SagaRewardsProvider rewardsProvider)
        {
            SkuIconFactory = skuIconFactory;
            RewardsProvider = rewardsProvider;
        }
    }
}
