namespace BRITEVEX.RewardedVideos.API
{
    /// <summary>
    /// A placement's state on the server: a video can be watched, it is cooling down after the last one, the
    /// player's daily cap is reached, or a video is being watched.
    /// </summary>
    public enum AdPlacementStatus
    {
        Active,
        Cooldown,
        CapReached,
        Viewing
    }
}
