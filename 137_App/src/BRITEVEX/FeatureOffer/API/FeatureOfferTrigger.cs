namespace BRITEVEX.FeatureOffer.API
{
    public enum FeatureOfferTrigger
    {
        Invalid,
        GemsPackRunOutDuringPurchase,
        None,
        LogInInAppsEvent,
        NewProductRelease,
        LackOfCoinsOrSpins,
        OnPurchaseFinished,
        HiddenObjectOutOfTime,
        FloatingIndicatorAutoPo,
        FloatingIndicator,
        OnGameEnter,
        BastilleProgress,
        LoginFlow
    }
}
