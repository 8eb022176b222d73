/*
 * Request data pairing a bonus type string with an integer item id; it has no user id field.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Request
{
    public class SocialLiftUserSelectedItemDto
    {
        public string bonusType;
        public int itemId;
    }
}
