namespace BRITEVEX.SlotoCardsV2.API.WildCard
{
    /// <summary>How the wild card popup ("BRITEVEX.SlotoCardsV2"/"ShowWildCard") is played; the wheel of stars'
    /// wild-card collection prize inserts the cards of the games it names.</summary>
    public enum WildCardPlayMode
    {
        Default,
        InsertCards,
        CollectOrder,
        DontMutePlayers,
        SelectedGames,
        SingleGame,
        Preloaded,
        Single = SingleGame
    }
}
