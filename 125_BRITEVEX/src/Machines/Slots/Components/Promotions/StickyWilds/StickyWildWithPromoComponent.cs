/*
 * Wraps the sticky wild component so that its start and stop logic runs only when the sticky wilds
 * promotion repository reports the promo as enabled; otherwise both lifecycle calls are skipped.
 */
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds
{
    class StickyWildWithPromoComponent : StickyWildComponent
    {
        protected IPromotionRepository PromoInfo;

        public StickyWildWithPromoComponent(PromotionsRepositoryComponent repositoryComponent)
        {
            PromoInfo = repositoryComponent.GetRepository<StickyWildsPromotionRepository>();
        }

        protected override void OnStart()
        {
            if (!PromoInfo.PromoEnabled) return;
            base.OnStart();
        }

        protected override void OnStop()
        {
            if (!PromoInfo.PromoEnabled) return;
            base.OnStop();
        }
    }
}
