namespace BRITEVEX.FeatureOffer.API
{
    public enum FeatureOfferType
    {
        Default,
        GemsPackRunOut,
        RollingOffer,
        StubGems,
        LowCoin,
        LowSpins,
        StubSpins,
        BoosterReminderNotification,
        BoostersPromotion,
        SkylandsPromotion
    }
}
