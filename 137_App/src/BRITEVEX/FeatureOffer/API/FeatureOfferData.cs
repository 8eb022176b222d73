namespace BRITEVEX.FeatureOffer.API
{
    /// <summary>
    /// What triggered an offer, which offer, how it shows and the purchase source it reports.
    /// </summary>
    public class FeatureOfferData
    {
        public FeatureOfferTrigger Trigger { get; }
        public FeatureOfferType Type { get; }
        public FeatureOfferDisplayType DisplayType { get; }
        /// <summary>The purchase source the offer reports (a TransactionSourceType; -1: the offer type's own).</summary>
        public long TransactionSourceType { get; }
        /// <summary>The server's id of the offer, sent with its transaction ("" where the trigger gives none).</summary>
        public string OfferId { get; } = "";
        /// <summary>The offer's payment page, for an offer that names its page (-1: the page of its type).</summary>
        public long PaymentPageId { get; } = -1;
        /// <summary>The text the trigger gives with the offer ("" where it gives none).</summary>
        public string Tag { get; } = "";

        public FeatureOfferData(FeatureOfferTrigger trigger, FeatureOfferType type,
            FeatureOfferDisplayType displayTrigger = FeatureOfferDisplayType.Default, long transactionSourceId = -1)
        {
            Trigger = trigger;
            Type = type;
            DisplayType = displayTrigger;
            TransactionSourceType = transactionSourceId;
        }

        public FeatureOfferData(FeatureOfferTrigger trigger, FeatureOfferType type, long paymentPageId,
            FeatureOfferDisplayType displayTrigger, string tag = "", long transactionSourceId = -1)
            : this(trigger, type, displayTrigger, transactionSourceId)
        {
            PaymentPageId = paymentPageId;
            Tag = tag;
        }
    }
}
