using BRITEVEX.PlayerProfile.UiCommon.Model;

namespace BRITEVEX.Common.Profile.Model
{
    /// <summary>
    /// The home page's player details item (the "profile_data" sub-feature): the player's name and clan, from the
    /// profile and clans services' data.
    /// </summary>
    public class PlayerProfileDataModel : PlayerProfileFeatureShortModelBase
    {
        public PlayerProfileDataModel(string userName, string clanName)
        {
            UserName = userName;
            ClanName = clanName;
        }

        public string UserName { get; }

        public string ClanName { get; }

        public bool IsUserInClan => !string.IsNullOrEmpty(ClanName);
    }
}
