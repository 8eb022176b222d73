namespace BRITEVEX.RewardedVideos.API
{
    /// <summary>
    /// Where in the game a rewarded video is offered; Undefined for a placement the game does not know.
    /// </summary>
    public enum AdPlacement
    {
        Undefined,
        GCPFreeze,
        SpecialBonus,
        Inbox
    }
}
