// A member of a clan: name, id, avatar, role in the clan and whether it is the player.
namespace BRITEVEX.Clans.API.Model
{
    public class ClanUserModel
    {
        public ClanUserModel(string name, string userId, string avatarUrl, ClanUserRole userRole = ClanUserRole.Member, bool isOwn = false)
        {
            Name = name;
            UserId = userId;
            AvatarUrl = avatarUrl;
            UserRole = userRole;
            IsOwn = isOwn;
        }

        public string Name { get; }

        public string UserId { get; }

        public string Id => UserId;

        public string AvatarUrl { get; }

        public ClanUserRole UserRole { get; }

        public bool IsOwn { get; }
    }
}
