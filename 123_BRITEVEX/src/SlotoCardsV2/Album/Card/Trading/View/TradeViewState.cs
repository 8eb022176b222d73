namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.View
{
    /// <summary>
    /// Card trade display: can ask, cannot ask, already asked, or not tradable.
    /// </summary>
    public enum TradeViewState
    {
        AskAvailable,
        AskNotAvailable,
        RequestSent,
        NotTradable,
        AskInProgress
    }
}
