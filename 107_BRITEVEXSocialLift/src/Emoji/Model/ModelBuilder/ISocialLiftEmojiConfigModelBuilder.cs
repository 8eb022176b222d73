/*
 * Turns a SocialLiftEmojiConfigDto into a SocialLiftEmojiConfigModel.
 */
using BRITEVEX.SocialLift.Emoji.Model.Dto;

namespace BRITEVEX.SocialLift.Emoji.Model.ModelBuilder
{
    public interface ISocialLiftEmojiConfigModelBuilder
    {
        SocialLiftEmojiConfigModel Build(SocialLiftEmojiConfigDto socialLiftEmojiConfigDto);
    }
}
