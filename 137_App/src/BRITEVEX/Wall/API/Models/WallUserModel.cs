// A member of the wall: name, id, role, whether it is the player, and avatar; Empty for a member the wall does not know.
namespace BRITEVEX.Wall.API.Models
{
    public class WallUserModel
    {
        public static readonly WallUserModel Empty = new WallUserModel(string.Empty, string.Empty, WallUserRole.Member, false, string.Empty);

        public WallUserModel(string name, string id, WallUserRole role, bool isOwn, string avatarUrl)
        {
            Name = name;
            Id = id;
            Role = role;
            IsOwn = isOwn;
            AvatarUrl = avatarUrl;
        }

        public string Name { get; }

        public string Id { get; }

        public WallUserRole Role { get; }

        public bool IsOwn { get; }

        public string AvatarUrl { get; }
    }
}
