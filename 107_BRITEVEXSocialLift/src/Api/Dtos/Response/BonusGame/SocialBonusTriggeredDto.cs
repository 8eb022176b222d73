/*
 * Social bonus trigger data: the triggering user's id and name, the ids of users in slots, an
 * integer Waiting value and the bonus type, all PascalCase.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response.BonusGame
{
    public class SocialBonusTriggeredDto
    {
        public string UserId;
        public string UserName;
        public string[] UserInSlotIds;
        public int Waiting;
        public string BonusType;
    }
}
