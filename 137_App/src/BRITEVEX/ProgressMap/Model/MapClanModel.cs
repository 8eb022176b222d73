// The player's clan on a progress map: its name, logo and members by the map position they reached; Empty when the
// members' progress could not be read.
using System.Collections.Generic;

namespace BRITEVEX.ProgressMap.Model
{
    public class MapClanModel
    {
        public static readonly MapClanModel Empty = new MapClanModel(null, null, new Dictionary<int, List<ClanMemberModel>>());

        public MapClanModel(string clanName, string logoUrl, Dictionary<int, List<ClanMemberModel>> clanMembers)
        {
            ClanName = clanName;
            LogoUrl = logoUrl;
            ClanMembers = clanMembers;
        }

        public string ClanName { get; }

        public string LogoUrl { get; }

        public Dictionary<int, List<ClanMemberModel>> ClanMembers { get; }
    }
}
