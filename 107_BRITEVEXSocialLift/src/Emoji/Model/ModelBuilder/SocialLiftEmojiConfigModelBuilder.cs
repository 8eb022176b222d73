/*
 * Turns the emoji config DTO into a SocialLiftEmojiConfigModel, or returns null after logging an
 * error. Checks run in order: a null DTO, then a null or empty asset id list, then a negative
 * display period; the first failure stops the build. Callers must handle the null result.
 */
using Monosyne.Ext;
using SF.Common.Logging;
using BRITEVEX.SocialLift.Emoji.Model.Dto;


namespace BRITEVEX.SocialLift.Emoji.Model.ModelBuilder
{
    public class SocialLiftEmojiConfigModelBuilder : ISocialLiftEmojiConfigModelBuilder
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(SocialLiftEmojiConfigModelBuilder));

        public SocialLiftEmojiConfigModel Build(SocialLiftEmojiConfigDto socialLiftEmojiConfigDto)
        {
            if (socialLiftEmojiConfigDto == null)
            {
                Log.Error("emojiConfig is null.");
                return null;
            }

            if (socialLiftEmojiConfigDto.AvailableEmojiAssetsId.IsNullOrEmpty())
            {
                Log.Error($"emojiConfig.{nameof(socialLiftEmojiConfigDto.AvailableEmojiAssetsId)} is null or empty.");
                return null;
            }

            // Zero passes; only negative periods are rejected, e.g. -1 returns null and 0 builds a
            // model.
            if (socialLiftEmojiConfigDto.DisplayPeriodMs < 0)
            {
                Log.Error($"emojiConfig.{nameof(socialLiftEmojiConfigDto.DisplayPeriodMs)} is not correct.");
                return null;
            }

            // The DTO's array is passed by reference, so the model and the DTO share the same
            // array instance.
            return new SocialLiftEmojiConfigModel(socialLiftEmojiConfigDto.AvailableEmojiAssetsId, socialLiftEmojiConfigDto.DisplayPeriodMs);
        }
    }
}
