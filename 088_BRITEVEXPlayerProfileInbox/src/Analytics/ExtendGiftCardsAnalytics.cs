/*
 * Builds and logs analytics events describing how a player's gift-card extension session in the
 * inbox ended. The setters store purchase details before the session ends: the offer's extra card
 * count, the transaction id, and the gems amount and price. SendAnalyticsEvents then reads the
 * purchase and collection flags from the statistics provider to pick which event to send. Each
 * event is built by CreateEvent, which combines the stored purchase values with live counts from
 * the statistics provider and the current SC balance, and is logged under the "transaction"
 * funnel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.GiftCoupons.API;
using EventStreaming;
using Monosyne.Ext;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Analytics
{
    public class ExtendGiftCardsAnalytics : IExtendGiftCardsAnalytics
    {
        private readonly RenvatraAnalytics _analytics;
        private readonly ISecondCurrencyBalanceService _secondCurrencyBalanceService;
        private readonly IExtendGiftsStatisticsProvider _cardsStatistics;

        /// <summary>
        /// Set by the first CreateEvent call and not cleared in this class, so every event from
        /// this instance carries the time of the first event rather than its own send time.
        /// </summary>
        private DateTime? _firstActionTs;
        /// <summary>
        /// Additional gift cards granted by the chosen gems offer; 0 when the offer has no
        /// LuckyCardBonus benefit or no offer was set.
        /// </summary>
        private int gemsOfferNumber;
        /// <summary>
        /// Included only in the two after-purchase events; the without-purchase events send an
        /// empty transaction id.
        /// </summary>
        private string _transactionId;
        private long _gemsPurchasedAmount;
        private double _gemsPurchasedPrice;

        public ExtendGiftCardsAnalytics(RenvatraAnalytics analytics,
            ISecondCurrencyBalanceService secondCurrencyBalanceService,
            IExtendGiftsStatisticsProvider giftCardsStatistics)
        {
            _analytics = analytics;
            _secondCurrencyBalanceService = secondCurrencyBalanceService;
            _cardsStatistics = giftCardsStatistics;
        }

        /// <summary>
        /// Collects the figures for one event: the SC balance, the worth and count of gift cards in
        /// coupons that are still uncollected, and the gifts taken and coins received after the
        /// purchase. Fractional values are formatted with the invariant culture, so the decimal
        /// separator does not depend on the device locale.
        /// </summary>
        private EventStreamEvent CreateEvent(List<InboxCouponInnerModel> coupons, string desc, string actionType,
            string transactionId = "", bool gemsWasPurchased = false)
        {
            if (!_firstActionTs.HasValue)
                _firstActionTs = DateTime.UtcNow;

            var coins = _secondCurrencyBalanceService.GetCurrencyBalance(CurrencyId.SC);
            var cardsWorth = _cardsStatistics.GiftCardsWorthLeft(coupons);
            var cardsLeft = _cardsStatistics.GiftCardsLeft(coupons);
            var numberOfGiftsTaken = _cardsStatistics.NumberOfGiftsTaken();
            var coinsReceived = _cardsStatistics.CoinsReceivedFromGifts();

            var timestamp = _firstActionTs.Value.ToUnixTime();

            return ES.ExtendGiftCardsEvent(
                Guid.NewGuid().ToString(),
                timestamp.ToString(),
                actionType,
                desc,
                coins.ToString(CultureInfo.InvariantCulture),
                _gemsPurchasedAmount.ToString(),
                coinsReceived.ToString(CultureInfo.InvariantCulture),
                numberOfGiftsTaken.ToString(),
                transactionId,
                _gemsPurchasedPrice.ToString(CultureInfo.InvariantCulture),
                gemsOfferNumber.ToString(),
                cardsLeft.ToString(),
                cardsWorth.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Must be called before SendAnalyticsEvents for the offer number to appear in the event;
        /// otherwise the field keeps its previous value, which is 0 on a new instance.
        /// </summary>
        public void SetGemsOfferNumber(PaymentPageTemplateOptionModel optionModel)
        {
            gemsOfferNumber = GetAdditionalCardsAmount(optionModel);
        }

        public void SetGemsOfferTransactionId(string transactionId)
        {
            _transactionId = transactionId;
        }

        public void SetGemsAmountPurchasedFromOffer(long gems)
        {
            _gemsPurchasedAmount = gems;
        }

        public void SetGemsPricePurchasedFromOffer(double price)
        {
            _gemsPurchasedPrice = price;
        }

        private void SendLeaveWithoutPurchase(List<InboxCouponInnerModel> coupons)
        {
            var eventToSend = CreateEvent(coupons, "EGC->purchase->leave", "leave", "", false);
            _analytics.LogEvent(_analytics
                .CreateEventBuilder(eventToSend)
                .ApplyFunnel("transaction")
                .Build());
        }

        private void SendTakeGiftsWithoutPurchase(List<InboxCouponInnerModel> coupons)
        {
            var eventToSend = CreateEvent(coupons, "EGC->purchase->take_gifts", "take_gifts", "", false);
            _analytics.LogEvent(_analytics
                .CreateEventBuilder(eventToSend)
                .ApplyFunnel("transaction")
                .Build());
        }

        private void SendTakeGiftsAfterPurchase(List<InboxCouponInnerModel> coupons)
        {
            var eventToSend =
                CreateEvent(coupons, "EGC->out_of_gems->purchased_gems->purchase_EGC->take_gifts", "take_gifts",
                    _transactionId, true);
            _analytics.LogEvent(_analytics
                .CreateEventBuilder(eventToSend)
                .ApplyFunnel("transaction")
                .Build());
        }

        private void SendLeavePageAfterPurchase(List<InboxCouponInnerModel> coupons)
        {
            var eventToSend = CreateEvent(coupons, "EGC->out_of_gems->purchased_gems->purchase_EGC->leave_page",
                "leave_page",
                _transactionId, true);
            _analytics.LogEvent(_analytics
                .CreateEventBuilder(eventToSend)
                .ApplyFunnel("transaction")
                .Build());
        }

        /// <summary>
        /// Callers send this directly; SendAnalyticsEvents never chooses it. Like the
        /// without-purchase events, it carries an empty transaction id.
        /// </summary>
        public void SendIgnoreOutOfGems(List<InboxCouponInnerModel> coupons)
        {
            var eventToSend = CreateEvent(coupons, "EGC->out_of_gems->Ignore", "Ignore");
            _analytics.LogEvent(_analytics
                .CreateEventBuilder(eventToSend)
                .ApplyFunnel("transaction")
                .Build());
        }

        /// <summary>
        /// Takes the first main benefit whose SKU is LuckyCardBonus and returns its Delta. When no
        /// such benefit exists, the null-conditional chain falls through to 0.
        /// </summary>
        private static int GetAdditionalCardsAmount(PaymentPageTemplateOptionModel optionModel)
        {
            var additionalCardsBenefit = optionModel.MainBenefits.ToList()
                .FirstOrDefault(p => p.SkuId == SF.Common.Model.SkuId.LuckyCardBonus);
            var additionalCardsAmount = additionalCardsBenefit?
                .GetBenefitData<PaymentPageTemplateAdditionalGiftCardModel>()
                .Delta ?? 0;
            return additionalCardsAmount;
        }

        /// <summary>
        /// The two checks are independent, so if both ExtendedWithoutPayment and
        /// ExtendedWithPayment are set, two events are logged, one per branch. In either branch,
        /// CollectedAfterPurchase chooses take_gifts over leave. When neither flag is set, nothing
        /// is sent.
        /// </summary>
        public void SendAnalyticsEvents(List<InboxCouponInnerModel> coupons)
        {
            if (_cardsStatistics.ExtendedWithoutPayment)
            {
                if (_cardsStatistics.CollectedAfterPurchase)
                    SendTakeGiftsWithoutPurchase(coupons);
                else
                    SendLeaveWithoutPurchase(coupons);
            }

            if (_cardsStatistics.ExtendedWithPayment)
            {
                if (_cardsStatistics.CollectedAfterPurchase)
                    SendTakeGiftsAfterPurchase(coupons);
                else
                    SendLeavePageAfterPurchase(coupons);
            }
        }
    }
}
