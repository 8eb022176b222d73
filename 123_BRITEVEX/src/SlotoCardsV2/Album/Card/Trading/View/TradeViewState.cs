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
        // The set's name for an ask whose cooldown runs: its view shows that state, with the time left, as AskNotAvailable.
        AskInProgress = AskNotAvailable
    }
}
