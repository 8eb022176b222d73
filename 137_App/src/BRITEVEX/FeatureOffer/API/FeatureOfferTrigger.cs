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
        LoginFlow,
        // The doors game's triggers: the login in-apps shown, and a pick of its bonus flow.
        Login = LogInInAppsEvent,
        BonusGameFlow,
        /// <summary>048's gems offer trigger.</summary>
        ElevatorMiniGameGems,
        /// <summary>094's puzzle game out of picks.</summary>
        PuzzleGameOut,
    }
}
