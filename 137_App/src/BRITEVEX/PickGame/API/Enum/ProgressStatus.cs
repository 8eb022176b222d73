namespace BRITEVEX.PickGame.API.Enum
{
    /// <summary>
    /// A pick game progress's status: New (its achievement just started), Progressing (picks are being collected),
    /// Ready (the board may be played); Unknown for any other status string.
    /// </summary>
    public enum ProgressStatus
    {
        Unknown,
        New,
        Progressing,
        Ready,
        IS_READY = Ready
    }
}
