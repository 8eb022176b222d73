/*
 * Server watermark message: a reward guid and one integer value per watermark, forwarded in array
 * order.
 */
using SF.Common.Dto;

namespace BRITEVEX.SlotoHeroes.Data.Messaging
{
    public class SlotoHeroesWatermarksDto : IDto
    {
        public string watermarksRewardGuid;
        public SlotoHeroesWatermarksValuesDto[] watermarks;
    }

    public class SlotoHeroesWatermarksValuesDto : IDto
    {
        public int value;
    }
}
