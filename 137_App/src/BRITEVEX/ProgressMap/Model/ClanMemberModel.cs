// A clan member on a progress map: who and how far along the map's clan item they are.
namespace BRITEVEX.ProgressMap.Model
{
    public class ClanMemberModel
    {
        public ClanMemberModel(string userId, string name, string avatarUrl, int progress)
        {
            UserId = userId;
            Name = name;
            Avatar = avatarUrl;
            Progress = progress;
        }

        public string UserId { get; }

        public string Name { get; }

        public string Avatar { get; }

        public int Progress { get; }
    }
}
