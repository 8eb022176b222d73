/*
 * Marks a user inactive and gives the kick-out time in whole seconds.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response
{
    public class SocialLiftUserInactiveDto
    {
        public string userId;
        public int kickOutTimeInSec;
    }
}
