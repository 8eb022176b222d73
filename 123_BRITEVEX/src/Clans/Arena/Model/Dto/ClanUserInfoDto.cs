/*
 * photoUrl and userName default to empty strings; photoUrl is the avatar fallback.
 */
namespace BRITEVEX.Clans.Arena.Model.Dto
{
    public class ClanUserInfoDto
    {
        public string avatarImageCustom;
        public string photoUrl = string.Empty;
        public string userName = string.Empty;
    }
}
