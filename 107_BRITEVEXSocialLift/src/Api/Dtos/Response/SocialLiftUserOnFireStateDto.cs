/*
 * Wraps a single integer on-fire level; JoinedUsersDto holds one per user.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response
{
    public class SocialLiftUserOnFireStateDto
    {
        public int level;
    }
}
