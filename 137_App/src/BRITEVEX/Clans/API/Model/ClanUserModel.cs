// A member of the player's clan, as the compact clan summary gives it.
namespace BRITEVEX.Clans.API.Model
{
    public class ClanUserModel
    {
        public ClanUserModel(string name, string userId, string avatarUrl)
        {
            Name = name;
            UserId = userId;
            AvatarUrl = avatarUrl;
        }

        public string Name { get; }

        public string UserId { get; }

        public string AvatarUrl { get; }
    }
}
