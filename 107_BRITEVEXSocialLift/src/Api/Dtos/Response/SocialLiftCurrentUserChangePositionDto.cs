/*
 * Position change for the current user: a user id and a SocialLiftUserPositionDto.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response
{
    public class SocialLiftCurrentUserChangePositionDto
    {
        public string userId;
        public SocialLiftUserPositionDto position;
    }
}
