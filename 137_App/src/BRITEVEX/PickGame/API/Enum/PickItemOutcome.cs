namespace BRITEVEX.PickGame.API.Enum
{
    /// <summary>
    /// What a pick does to the board: BoardFinished (the board is done, the next one comes), ExtraPickReward (the
    /// session goes on with another pick), Restart (the session is over and the board starts again); Unknown for any
    /// other outcome string.
    /// </summary>
    public enum PickItemOutcome
    {
        Unknown,
        BoardFinished,
        ExtraPickReward,
        Restart,
        // The names the doors game reads the same outcomes by.
        NextBoard = BoardFinished,
        Default = ExtraPickReward,
        SessionComplete = Restart
    }
}
