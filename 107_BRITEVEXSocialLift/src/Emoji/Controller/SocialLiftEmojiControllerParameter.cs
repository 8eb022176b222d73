/*
 * Carries the emoji service into SocialLiftEmojiController, whose constructor copies it into its
 * own field.
 */
using BRITEVEX.SocialLift.Service;

namespace  BRITEVEX.SocialLift.Emoji.Controller
{
    public class SocialLiftEmojiControllerParameter
    {
        public readonly ISocialLiftEmojiService EmojiService;

        public SocialLiftEmojiControllerParameter(ISocialLiftEmojiService emojiService)
        {
            EmojiService = emojiService;
        }
    }
}
