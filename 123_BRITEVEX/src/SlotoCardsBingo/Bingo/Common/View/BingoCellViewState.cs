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
        Completed, // When card is down and daubed by user
        Available = Pending, // The name the board's cards presenter gives a card not collected yet
        Collected = Completed // The name the board's cards presenter gives a collected card
    }
}
