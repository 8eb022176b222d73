/*
 * Clan payload the details converter produces for the clans-service source, including an unread
 * message count.
 */
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;

namespace BRITEVEX.PlayerProfile.Api.Dto
{
    public class PlayerProfileClanInfoDto : PlayerProfileDetailsDataBaseDto
    {
        public string clanId;
        public string name;
        public string avatarId;
        public int unreadCount;
    }
}
