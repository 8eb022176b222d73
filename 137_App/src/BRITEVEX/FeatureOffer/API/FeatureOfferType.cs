namespace BRITEVEX.FeatureOffer.API
{
    public enum FeatureOfferType
    {
        Default,
        GemsPackRunOut,
        RollingOffer
    }
}
