/*
 * Contract for collecting one coupon asynchronously. The caller supplies the statistics collector,
 * view context and overlay factory, so the command works against state and UI services that the
 * caller provides.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.PlayerProfile.Inbox.Analytics;

namespace BRITEVEX.PlayerProfile.Inbox.Command.Interface
{
    public interface IInboxCollectCouponCommand
    {
        Task<InboxGiftCollectionResult> Execute(
            IExtendGiftsStatisticsCollector giftCardsStatistics, 
            InboxCouponInnerModel model, 
            IViewContext viewContext, 
            IOverlayFactory overlayFactory, 
            CancellationToken stopToken);
    }
}
