/*
 * Says a user's position changed, giving the user id and the target position.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response
{
    public class SocialLiftUserPositionHasChangedDto
    {
        public string userId;
        public SocialLiftUserPositionDto target;
    }
}
