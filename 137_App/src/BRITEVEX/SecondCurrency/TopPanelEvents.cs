namespace BRITEVEX.SecondCurrency
{
    /// <summary>
    /// Events of the lobby's top panel: initialized (its feature containers by feature name), deinitialized, and a new
    /// view context.
    /// </summary>
    public static class TopPanelEvents
    {
        public const string TopPanelInitialized = "TopPanelInitialized";
        public const string TopPanelDeinitialized = "TopPanelDeinitialized";
        public const string TopPanelViewContextUpdated = "TopPanelViewContextUpdated";
    }
}
