/*
 * Pairs a user id with the URL of the emoji that user sent. Each read of Empty builds a new
 * instance, so it cannot be recognised by comparing references.
 */
namespace BRITEVEX.SocialLift.Api.Models.Emoji
{
    public class SocialLiftReceivedEmojiModel
    {
        public readonly string UserId;
        public readonly string Url;

        public static SocialLiftReceivedEmojiModel Empty
        {
            get { return new SocialLiftReceivedEmojiModel(string.Empty, string.Empty); }
        }

        public SocialLiftReceivedEmojiModel(string userId, string url)
        {
            UserId = userId;
            Url = url;
        }
    }
}
