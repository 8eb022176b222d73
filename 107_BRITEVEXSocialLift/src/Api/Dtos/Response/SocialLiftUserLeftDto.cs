/*
 * Carries only the id of the user who left.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response
{
    public class SocialLiftUserLeftDto
    {
        public string userId;
    }
}
