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
    }
}
