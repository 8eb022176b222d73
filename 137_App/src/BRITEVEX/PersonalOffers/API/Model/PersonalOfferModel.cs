using System;

namespace BRITEVEX.PersonalOffers.API.Model
{
    /// <summary>
    /// One active personal offer of the player: its id, type, the trigger it answered, the payment page that sells it,
    /// the art it is shown with, when it ends and how often it can be bought. Empty is no offer (callers compare with it).
    /// </summary>
    public class PersonalOfferModel
    {
        public static readonly PersonalOfferModel Empty = new PersonalOfferModel(string.Empty, PersonalOfferType.None, 0, 0, string.Empty,
            DateTime.MinValue, 0, 0);

        public PersonalOfferModel(string offerId, PersonalOfferType offerTypeId, TriggerType triggerTypeId, int paymentPageId, string assetId,
            DateTime endTime, int maxPurchaseCount, int currentPurchaseCount)
        {
            OfferId = offerId;
            OfferTypeId = offerTypeId;
            TriggerTypeId = triggerTypeId;
            PaymentPageId = paymentPageId;
            AssetId = assetId;
            EndTime = endTime;
            MaxPurchaseCount = maxPurchaseCount;
            CurrentPurchaseCount = currentPurchaseCount;
        }

        public string OfferId { get; }

        public PersonalOfferType OfferTypeId { get; }

        public TriggerType TriggerTypeId { get; }

        public int PaymentPageId { get; }

        public string AssetId { get; }

        /// <summary>When the offer ends (UTC).</summary>
        public DateTime EndTime { get; }

        /// <summary>The offer has ended.</summary>
        public bool HasExpired => EndTime <= DateTime.UtcNow;

        public int MaxPurchaseCount { get; }

        public int CurrentPurchaseCount { get; }
    }
}
