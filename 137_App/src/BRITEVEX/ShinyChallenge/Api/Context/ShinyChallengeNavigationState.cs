namespace BRITEVEX.ShinyChallenge.Api.Context
{
    /// <summary>
    /// Where the shiny challenge was opened from; error popups stay hidden while a mini-game runs.
    /// </summary>
    public enum ShinyChallengeNavigationState
    {
        Default,
        ShinyAlbum,
        IN_MINIGAME
    }
}
