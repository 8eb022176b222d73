/*
 * Plain data pairing a user id with an emoji type string; nothing here checks either field.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Compatible
{
    public class SocialLiftReceivedEmojiDto
    {
        public string userId;
        public string type;
    }
}
