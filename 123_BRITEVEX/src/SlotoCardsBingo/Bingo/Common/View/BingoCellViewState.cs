namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.View
{
    /// <summary>
    /// A cell goes from Pending through Daubing to Completed. Streak and FullStreak mark a cell
    /// that closes a streak or the full board.
    /// </summary>
    public enum BingoCellViewState
    {
        Pending, // When card is up and not daubed
        Daubing, // When card is going down and daubed by user
        Streak, // Telling that card closes some streak
        FullStreak, // Telling that card closes full streak
        Completed // When card is down and daubed by user
    }
}
