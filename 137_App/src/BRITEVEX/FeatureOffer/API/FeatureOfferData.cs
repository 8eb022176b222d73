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
        public long TransactionSourceId { get; }

        public FeatureOfferData(FeatureOfferTrigger trigger, FeatureOfferType type,
            FeatureOfferDisplayType displayTrigger = FeatureOfferDisplayType.Default, long transactionSourceId = -1)
        {
            Trigger = trigger;
            Type = type;
            DisplayType = displayTrigger;
            TransactionSourceId = transactionSourceId;
        }
    }
}
