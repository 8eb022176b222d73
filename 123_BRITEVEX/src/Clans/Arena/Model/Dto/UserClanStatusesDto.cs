/*
 * myClan may be null; requestedClanIds starts empty and is ignored whenever myClan is set.
 */
using ApiCommunication.Network;

namespace BRITEVEX.Clans.Arena.Model.Dto
{
    public class UserClanStatusesDto
    {
        public ClanStatusDto myClan;
        public string[] requestedClanIds = new string[]{};
    }
}
