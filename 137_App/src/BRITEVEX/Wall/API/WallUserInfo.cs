// A member of a wall as the wall's owner feature gives it: id, name and avatar.
namespace BRITEVEX.Wall.API
{
    public class WallUserInfo
    {
        public WallUserInfo(string id, string name, string avatarUrl)
        {
            Id = id;
            Name = name;
            AvatarUrl = avatarUrl;
        }

        public string Id { get; }

        public string Name { get; }

        public string AvatarUrl { get; }
    }
}
