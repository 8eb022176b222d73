/*
 * Contract for reporting gift-card extension analytics: setters record offer details (option
 * model, transaction id, gems amount and price), and the two Send methods report events for a
 * passed coupon list.
 */
using System.Collections.Generic;
using PaymentPageTemplate.API.Model;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Analytics
{
    public interface IExtendGiftCardsAnalytics
    {
        void SendAnalyticsEvents(List<InboxCouponInnerModel> coupons);

        void SetGemsOfferNumber(PaymentPageTemplateOptionModel optionModel);

        void SetGemsOfferTransactionId(string transactionId);

        void SendIgnoreOutOfGems(List<InboxCouponInnerModel> coupons);

        void SetGemsAmountPurchasedFromOffer(long gems);

        void SetGemsPricePurchasedFromOffer(double price);
    }
}
