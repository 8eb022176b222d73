namespace BRITEVEX.PickGame.API.Enum
{
    /// <summary>
    /// A pick game board's status: Inactive boards are only previewed, NotCompleted boards are played, Completed
    /// boards are done; Unknown for any other status string.
    /// </summary>
    public enum BoardStatus
    {
        Unknown,
        Inactive,
        NotCompleted,
        Completed
    }
}
