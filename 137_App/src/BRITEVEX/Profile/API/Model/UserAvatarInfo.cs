/*
 * Pairs a player id with an avatar URL, both fixed once built; Empty is one shared instance with
 * empty strings for both.
 */
namespace BRITEVEX.Profile.API.Model
{
    /// <summary>A player's avatar URL.</summary>
    public class UserAvatarInfo
    {
        public static readonly UserAvatarInfo Empty = new UserAvatarInfo(string.Empty, string.Empty);

        public UserAvatarInfo(string userId, string avatarUrl)
        {
            UserId = userId;
            AvatarUrl = avatarUrl;
        }

        public string UserId { get; }

        public string AvatarUrl { get; }
    }
}
