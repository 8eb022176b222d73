/*
 * A clan id with its members, which start as an empty array.
 */
using ApiCommunication.Network;

namespace BRITEVEX.Clans.Arena.Model.Dto
{
    public class UserClanMembersDto
    {
        public string clanId;
        public ClanMemberInfoDto[] members = new ClanMemberInfoDto[]{};
    }
}
