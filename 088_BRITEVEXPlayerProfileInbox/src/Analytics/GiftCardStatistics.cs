/*
 * Tracks which gift cards the player collected and whether the gift cards were extended with or
 * without payment, and supplies the counts used by the analytics events. CollectGiftCard records
 * every card; once either purchase flag is set, it also counts the card as collected after the
 * purchase. Reset clears the flags and the after-purchase list but keeps the full collected list.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GiftCoupons.API;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;

namespace BRITEVEX.PlayerProfile.Inbox.Analytics
{
    public class GiftCardStatistics : IExtendGiftsStatisticsCollector, IExtendGiftsStatisticsProvider
    {
        public GiftCardStatistics()
        {
        }

        public bool ExtendedWithPayment { get; private set; }
        public bool ExtendedWithoutPayment { get; private set; }
        public bool CollectedAfterPurchase { get; private set; }

        private List<InboxCouponInnerModel> _collectedCoupons = new List<InboxCouponInnerModel>();
        private List<InboxCouponInnerModel> _collectedAfterPurchase = new List<InboxCouponInnerModel>();

        /// <summary>
        /// Returns gift-card coupons that are still uncollected, matched by Token against every
        /// card collected so far, including cards collected before the last Reset.
        /// </summary>
        private InboxCouponInnerModel[] GetSupportedGiftCards(List<InboxCouponInnerModel> coupons)
        {
            return coupons
                .Where(c => c.TypeId.IsGiftCardType())
                .ToArray()
                .Where(p => _collectedCoupons.FirstOrDefault(collected => p.Token == collected.Token) == null)
                .ToArray();
        }

        public void CollectGiftCard(InboxCouponInnerModel coupon)
        {
            _collectedCoupons.Add(coupon);
            if (ExtendedWithoutPayment || ExtendedWithPayment)
            {
                CollectedAfterPurchase = true;
                _collectedAfterPurchase.Add(coupon);
            }
        }

        public void SetPurchased(bool withPayment)
        {
            if (withPayment)
                ExtendedWithPayment = true;
            else
                ExtendedWithoutPayment = true;
        }

        public void Reset()
        {
            CollectedAfterPurchase = false;
            ExtendedWithoutPayment = false;
            ExtendedWithPayment = false;
            _collectedAfterPurchase.Clear();
        }

        public int NumberOfGiftsTaken() => _collectedAfterPurchase.Count;
        /// <summary>
        /// Sums Quantity over the after-purchase cards only, so cards taken before SetPurchased do
        /// not count.
        /// </summary>
        public double CoinsReceivedFromGifts() => _collectedAfterPurchase.Sum(p => p.Quantity);
        public int GiftCardsLeft(List<InboxCouponInnerModel> coupons) =>
            GetSupportedGiftCards(coupons).Length;

        public double GiftCardsWorthLeft(List<InboxCouponInnerModel> coupons) =>
            GetSupportedGiftCards(coupons).Sum(p => p.Quantity);
    }
}
