namespace BRITEVEX.Profile.Common.Model
{
    /// <summary>Whether the player has a profile on the profile server, or the server could not tell.</summary>
    public enum UserProfileStatus
    {
        HasProfile,
        HasNoProfile,
        Error
    }
}
