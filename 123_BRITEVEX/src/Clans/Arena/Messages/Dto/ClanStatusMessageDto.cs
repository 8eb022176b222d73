/*
 * Payload fields of a clan status message. The service converts userClanStatus into the message
 * type.
 */
namespace BRITEVEX.Clans.Arena.Messages.Dto
{
    public class ClanStatusMessageDto
    {
        public string uniqueId;
        public string clanId;
        public string userClanStatus;
        public string clanName;
        public string avatarId;
    }
}
