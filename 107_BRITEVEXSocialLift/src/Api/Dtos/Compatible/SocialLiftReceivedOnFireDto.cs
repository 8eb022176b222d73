/*
 * Plain data pairing a user id with an integer on-fire level, with no checks of its own.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Compatible
{
    public class SocialLiftReceivedOnFireDto
    {
        public string userId;
        public int level;
    }
}
