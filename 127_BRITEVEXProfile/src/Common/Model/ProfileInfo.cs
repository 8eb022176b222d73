/*
 * Read-only display name and avatar name that ProfileService builds from a profile response.
 */
namespace BRITEVEX.Profile.Common.Model
{
    public class ProfileInfo
    {
        public ProfileInfo(string name, string avatarName)
        {
            Name = name;
            AvatarName = avatarName;
        }

        public string Name { get; }
        public string AvatarName { get; }
    }
}
