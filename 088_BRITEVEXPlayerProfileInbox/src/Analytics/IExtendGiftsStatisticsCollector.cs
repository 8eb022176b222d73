/*
 * Contract that accumulates collected gift-card coupons and purchase state, with Reset to clear
 * it.
 */
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Analytics
{
    public interface IExtendGiftsStatisticsCollector
    {
        void CollectGiftCard(InboxCouponInnerModel coupon);

       void SetPurchased(bool withPayment);

        void Reset();

    }
}
