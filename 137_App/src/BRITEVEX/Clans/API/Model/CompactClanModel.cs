// The compact summary of the player's clan: its members, name, id and logo; ClanNotFound (no clan) and WithError (the
// server failed) are the two models with no members.
namespace BRITEVEX.Clans.API.Model
{
    public class CompactClanModel
    {
        public static readonly CompactClanModel ClanNotFound = new CompactClanModel(new ClanUserModel[0], null, null, ClanLogo.Empty);

        public static readonly CompactClanModel WithError = new CompactClanModel(new ClanUserModel[0], null, null, ClanLogo.Empty);

        public CompactClanModel(ClanUserModel[] users, string name, string clanId, ClanLogo clanLogo)
        {
            Users = users;
            Name = name;
            ClanId = clanId;
            ClanLogo = clanLogo ?? ClanLogo.Empty;
        }

        public ClanUserModel[] Users { get; }

        public string Name { get; }

        public string ClanId { get; }

        public string Id => ClanId;

        public ClanLogo ClanLogo { get; }

        public string LogoUrl => ClanLogo.MediumLogoUrl;

        public bool IsClanNotFound() => this == ClanNotFound;
    }
}
