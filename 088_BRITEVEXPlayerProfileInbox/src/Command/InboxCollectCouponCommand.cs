/*
 * Collects an inbox coupon by running the GiftCoupons topic's CollectUserGift command through the
 * command proxy, passing the view context for error popups. A gift card that is collected
 * successfully is recorded in the statistics collector, which later lets analytics count it as
 * collected after a purchase. The result reports only whether collection succeeded.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.Commands;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.GiftCoupons.API.Command;
using BRITEVEX.PlayerProfile.Inbox.Analytics;
using BRITEVEX.PlayerProfile.Inbox.Command.Interface;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.GiftCoupons.API;

namespace BRITEVEX.PlayerProfile.Inbox.Command
{
    public class InboxCollectCouponCommand : IInboxCollectCouponCommand
    {
        readonly GenericCommandProxy _commandProxy;

        public InboxCollectCouponCommand(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }
        
        public async Task<InboxGiftCollectionResult> Execute(
            IExtendGiftsStatisticsCollector giftCardsStatistics,
            InboxCouponInnerModel model,
            IViewContext viewContext, 
            IOverlayFactory overlayFactory,
            CancellationToken stopToken)
        {
            var commandParams = new GiftCollectCommandParams
            {
                Token = model.Token,
                ErrorPopupsViewContext = viewContext,
                StopToken = stopToken,
                Type = model.TypeId
            };

            // The proxy result is cast directly to GiftCollectCommandResult, so the handler has to
            // return that type or the cast throws.
            var result = (GiftCollectCommandResult) await _commandProxy.Execute("BRITEVEX.GiftCoupons", "CollectUserGift", commandParams);

            // Coupons that are not gift cards, and failed collections, leave the statistics
            // untouched.
            var isGiftCard = model.TypeId.IsGiftCardType() && result.IsCollectedSuccessfully;
            if (isGiftCard)
            {
                giftCardsStatistics.CollectGiftCard(model);
            }
            
            return new InboxGiftCollectionResult { IsCollected = result.IsCollectedSuccessfully};
        }
    }
}
