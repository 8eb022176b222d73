/*
 * Request data pairing a user id with a bonus type string.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Request
{
    public class SocialLiftUserReadyForBonusDto
    {
        public string userId;
        public string bonusType;
    }
}
