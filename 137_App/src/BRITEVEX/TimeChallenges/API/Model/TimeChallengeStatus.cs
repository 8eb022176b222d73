namespace BRITEVEX.TimeChallenges.API.Model
{
    /// <summary>A time challenge's state, as the time challenges service names it.</summary>
    public enum TimeChallengeStatus
    {
        Locked,
        Launch,
        InProgress,
        Completed,
        Finished,
        Collected,
        /// <summary>The names 125/Dashes' super challenges read a running and a completed challenge by.</summary>
        ACTIVE = InProgress,
        COMPLETED = Completed
    }
}
