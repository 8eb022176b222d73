namespace BRITEVEX.FeatureOffer.API
{
    /// <summary>
    /// An offer of second currency for a spend that fell short: the amount needed to complete it.
    /// </summary>
    public class FeatureOfferSecondCurrencyData : FeatureOfferData
    {
        public long NeededAmount { get; }

        public FeatureOfferSecondCurrencyData(FeatureOfferTrigger trigger, FeatureOfferType type, long neededAmount,
            int transactionSourceType, FeatureOfferDisplayType displayType = FeatureOfferDisplayType.Default)
            : base(trigger, type, displayType, transactionSourceType)
        {
            NeededAmount = neededAmount;
        }
    }
}
