/*
 * Plain data holder for the emoji settings; the asset id list starts as an empty array, not null.
 */
using Core.Utils;


namespace BRITEVEX.SocialLift.Emoji.Model.Dto
{
    public class SocialLiftEmojiConfigDto
    {
        public string[] AvailableEmojiAssetsId = Array<string>.Empty;
        public int DisplayPeriodMs;
    }
}
