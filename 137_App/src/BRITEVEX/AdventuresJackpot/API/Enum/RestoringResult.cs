namespace BRITEVEX.AdventuresJackpot.API.Enum
{
    /// <summary>
    /// How restoring the unfinished jackpot wheels ended.
    /// </summary>
    public enum RestoringResult
    {
        FeatureIsDisabled,
        RestoringNotNeeded,
        Cancelled,
        ActiveJackpotNotFound,
        ActiveMiniGameNotFound,
        CanNotPlayMiniGame
    }
}
