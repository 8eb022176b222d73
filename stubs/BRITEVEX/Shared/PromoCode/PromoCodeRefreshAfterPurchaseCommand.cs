// Stand-in for the framework's promo code refresh (BRITEVEX.Shared.PromoCode.PromoCodeRefreshAfterPurchaseCommand): after
// a purchase the promo codes are read again; the promo codes feature is not in the tree, so the request is published
// ("PromoCodes"/"RefreshAfterPurchase", the reward kind bought) for whoever keeps them.
using BRITEVEX.PromoCodes.API.Model;
using EventBus;

namespace BRITEVEX.Shared.PromoCode
{
    public class PromoCodeRefreshAfterPurchaseCommand
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public PromoCodeRefreshAfterPurchaseCommand(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public void Execute(RewardType rewardType) =>
            _eventBusPublisher.Publish("PromoCodes", "RefreshAfterPurchase", (int)rewardType);
    }
}
