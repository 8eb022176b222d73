/*
 * A generic pay table component that switches to a promotion scene while a promotion is active.
 * The promotion repository of the given type is fetched once in the constructor. CustomPath
 * returns the fixed promo scene path whenever PromoEnabled is true, and otherwise follows the base
 * assistant rules. This path is only used when the page-based display finds no pages and falls
 * back to the single-scene PaytablePopup.
 */
using EventBus;
using Monosyne;
using SF.Common.View;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components.PayTable.GenericPayTable;
using BRITEVEX.Machines.Slots.Components.PayTable.PayTableAssistant;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Machines.Slots.Components.PayTable
{
    internal class PromotionsPayTableComponent<TPromoRepository> : GenericPayTableComponent
        where TPromoRepository : IPromotionRepository
    {
        private readonly TPromoRepository _promotionRepository;

        public PromotionsPayTableComponent(PromotionsRepositoryComponent promotionsRepositoryComponent, IOverlayFactory loadingOverlayFactory,
            IEventBusSubscriber eventBusSubscriber, IRemoteAssetsHandler remoteAssetsHandler, IUIFactory uiFactory,
            IDynamicAssetsService dynamicAssetsService, Game game, IPayTableAssistant payTableAssistant = null) : base(loadingOverlayFactory,
            eventBusSubscriber, remoteAssetsHandler, uiFactory, dynamicAssetsService, game, payTableAssistant)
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

                // An active promotion always takes the promo scene, whatever the assistant
                // reports.
                return "slot/popups/paytable/scene_promo.object";
            }
        }
    }
}
