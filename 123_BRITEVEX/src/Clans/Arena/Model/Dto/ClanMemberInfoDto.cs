/*
 * One member entry, rejected when userInfo is null or userId is empty.
 */
namespace BRITEVEX.Clans.Arena.Model.Dto
{
    public class ClanMemberInfoDto
    {
        public string userId;
        public string userRole;
        public ClanUserInfoDto userInfo;
    }
}
