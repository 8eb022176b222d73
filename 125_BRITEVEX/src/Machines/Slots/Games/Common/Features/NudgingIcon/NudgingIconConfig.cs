/*
 * Holds the icon-id threshold, offsets and jackpot icon list that NudgingIconComponent uses to
 * classify and map icons.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.NudgingIcon
{
    public class NudgingIconConfig : IDto
    {
        public int NudgingIconIdThreshold;
        public int ReplacedIconOffset;
        public int FakeReelsIconOffset;
        public int JackpotIconsOffset;

        public int[] JackpotIconIds;
    }
}
