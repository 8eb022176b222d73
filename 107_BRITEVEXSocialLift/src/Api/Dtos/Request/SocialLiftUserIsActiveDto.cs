/*
 * Request data carrying only a user id.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Request
{
    public class SocialLiftUserIsActiveDto
    {
        public string userId;
    }
}
