namespace BRITEVEX.FeatureOffer.API
{
    public enum FeatureOfferDisplayType
    {
        Default,
        Undefined,
        Rolling,
        Regular
    }
}
