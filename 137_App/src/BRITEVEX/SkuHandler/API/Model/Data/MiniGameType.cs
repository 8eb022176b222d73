namespace BRITEVEX.SkuHandler.API.Model.Data
{
    public enum MiniGameType
    {
        Default,
        VideoPokerMiniGame,
        /// <summary>The video poker mini-game (game type "wild-card") shows as the wild card.</summary>
        WildCard = VideoPokerMiniGame,
        /// <summary>As WildCard (125/Saga's rewards).</summary>
        Wild = WildCard
    }
}
