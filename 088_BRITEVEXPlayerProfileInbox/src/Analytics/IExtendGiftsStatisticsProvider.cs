/*
 * Read side of gift-card statistics: a count and coin total of taken gifts, three flags describing
 * how the extension happened, and remaining-card figures computed from a coupon list passed in.
 */
using System.Collections.Generic;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Analytics
{
    public interface IExtendGiftsStatisticsProvider
    {
        int NumberOfGiftsTaken();

        bool ExtendedWithoutPayment { get; }

        bool ExtendedWithPayment { get; }

        bool CollectedAfterPurchase { get; }

        double CoinsReceivedFromGifts();

        int GiftCardsLeft(List<InboxCouponInnerModel> coupons);

        double GiftCardsWorthLeft(List<InboxCouponInnerModel> coupons);
    }
}
