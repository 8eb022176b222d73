/*
 * Holds the list header's texts, and each setter raises Updated after storing its value. For
 * example, SetMemberCapacity(12, 50) stores "12/50". Both strings are null until their setter
 * runs.
 */
using System;

namespace BRITEVEX.Clans.Arena.Lobby.Model.UserList
{
    public class ClanUserListHeaderModel : ClanContentItemModel
    {
        public event Action Updated = () => { /* Do nothing */ };

        public string MembersCapacity { get; private set; }
        
        public string ClanLeaguePoints { get; private set; }

        public void SetMemberCapacity(int current, int total)
        {
            MembersCapacity = $"{current}/{total}";
            Updated();
        }

        public void SetClanChestsPoints(string points)
        { 
            ClanLeaguePoints = points;
            Updated();
        }
    }
}
