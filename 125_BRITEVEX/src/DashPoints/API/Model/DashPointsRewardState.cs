namespace BRITEVEX.DashPoints.API.Model
{
    /// <summary>
    /// Unknown is 0, so an unset state reads as Unknown.
    /// </summary>
    public enum DashPointsRewardState
    {
        Unknown,
        NotReached,
        CollectAvailable,
        Collected,
        Locked,
        /// <summary>
        /// The state of the empty reward a milestone without that reward holds, as 125/Dashes' scroll items read it.
        /// </summary>
        Empty = Unknown,
    }
}
