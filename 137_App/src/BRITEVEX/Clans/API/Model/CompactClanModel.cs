// The compact summary of the player's clan: its members, name, id and logo; ClanNotFound (no clan) and WithError (the
// server failed) are the two models with no members.
namespace BRITEVEX.Clans.API.Model
{
    public class CompactClanModel
    {
        public static readonly CompactClanModel ClanNotFound = new CompactClanModel(new ClanUserModel[0], null, null, null);

        public static readonly CompactClanModel WithError = new CompactClanModel(new ClanUserModel[0], null, null, null);

        public CompactClanModel(ClanUserModel[] users, string name, string clanId, string logoUrl)
        {
            Users = users;
            Name = name;
            ClanId = clanId;
            LogoUrl = logoUrl;
        }

        public ClanUserModel[] Users { get; }

        public string Name { get; }

        public string ClanId { get; }

        public string LogoUrl { get; }
    }
}
