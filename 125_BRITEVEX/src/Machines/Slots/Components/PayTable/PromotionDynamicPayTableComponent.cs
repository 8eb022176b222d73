/*
 * A dynamic pay table component that switches to a promotion scene while a promotion is active.
 * The promotion repository of the given type is fetched once in the constructor. CustomPath
 * returns the fixed promo scene path whenever PromoEnabled is true, ignoring the assistant.
 * Otherwise it follows the same assistant rules as the base class. The chosen path feeds the
 * DynamicPaytablePopup created by the base component.
 */
using EventBus;
using Monosyne;
using SF.Common.View;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.PayTable.PayTableAssistant;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Machines.Slots.Components.PayTable
{
    internal class PromotionDynamicPayTableComponent<TPromoRepository> : DynamicPayTableComponent
        where TPromoRepository : IPromotionRepository
    {
        private readonly TPromoRepository _promotionRepository;

        public PromotionDynamicPayTableComponent(PromotionsRepositoryComponent promotionsRepositoryComponent, IOverlayFactory loadingOverlayFactory,
            IEventBusSubscriber eventBusSubscriber, IRemoteAssetsHandler remoteAssetsHandler, IUIFactory uiFactory,
            IDynamicAssetsService dynamicAssetsService, Game game, IPayTableAssistant payTableAssistant = null)
            : base(loadingOverlayFactory, eventBusSubscriber, remoteAssetsHandler, uiFactory, dynamicAssetsService, game, payTableAssistant)
        {
            // Fetched once here, so later reads of PromoEnabled use this same repository instance.
            _promotionRepository = promotionsRepositoryComponent.GetRepository<TPromoRepository>();
        }

        protected override string CustomPath
        {
            get
            {
                // With no active promotion the result is the assistant's path only when one is
                // present and reports the feature pay table as available, otherwise empty.
                if (!_promotionRepository.PromoEnabled)
                {
                    if (PayTableAssistant != null)
                    {
                        if (!PayTableAssistant.IsFeaturePayTableAvailable())
                        {
                            return string.Empty;
                        }

                        return PayTableAssistant.GetPayTablePath();
                    }

                    return string.Empty;
                }

                // An active promotion always wins over the assistant's path.
                return "slot/popups/paytable/scene_promo.object";
            }
        }
    }
}
