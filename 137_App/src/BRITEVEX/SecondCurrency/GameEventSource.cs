namespace BRITEVEX.SecondCurrency
{
    /// <summary>
    /// The bus topics the feature listens and answers on, as the other parts name them.
    /// </summary>
    public static class GameEventSource
    {
        public const string General = "General";
        public const string TopPanel = "BRITEVEX.Arena:TopPanel";
        public const string FeaturePromoPopup = "FeaturePromoPopup";
        public const string SecondCurrency = "BRITEVEX.SecondCurrency";
    }
}
