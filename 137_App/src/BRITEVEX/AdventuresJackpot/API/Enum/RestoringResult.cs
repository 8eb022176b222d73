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
        CanNotPlayMiniGame,
        Success,
        /// <summary>The name 125/Adventures' map (an older caller) reads a wheel left unplayed by: as CanNotPlayMiniGame.</summary>
        NotAllRestored = CanNotPlayMiniGame
    }
}
