namespace BRITEVEX.PlayerProfile.API
{
    /// <summary>
    /// The pages of the player profile: the home page (the page of a bare open request) and the pages of its
    /// sub-features (each sub-feature's facade names its page).
    /// </summary>
    public enum PlayerProfilePageType
    {
        Home,
        Inbox,
        Stash,
        Trophies,
        /// <summary>The trophies page, as 109's Medals button names it.</summary>
        TrophiesMedals = Trophies
    }
}
