namespace BRITEVEX.Profile.Common.View.AvatarsGallery
{
    /// <summary>How the avatar picker shows the player: a standalone player, or one signed in with a social network (its photo offered too).</summary>
    public enum AvatarGalleryMode
    {
        Standalone,
        Facebook
    }
}
