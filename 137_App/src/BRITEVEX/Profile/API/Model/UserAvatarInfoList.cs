/*
 * Holds the array it was built with, not a copy; Empty is one shared instance over a zero-length
 * array.
 */
namespace BRITEVEX.Profile.API.Model
{
    /// <summary>Avatar URLs of several players.</summary>
    public class UserAvatarInfoList
    {
        public static readonly UserAvatarInfoList Empty = new UserAvatarInfoList(new UserAvatarInfo[0]);

        public UserAvatarInfoList(UserAvatarInfo[] userProfiles)
        {
            UserProfiles = userProfiles;
        }

        public UserAvatarInfo[] UserProfiles { get; }
    }
}
