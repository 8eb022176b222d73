/*
 * Holds the fixed settings for big icons in a cash slot: icon ids and index lists, the reels that
 * can show a big icon, the big icon size, a position in the view reels, a shift amount and an
 * event id. Every field is readonly and is set only in the constructor, which stores each argument
 * as given with no null or length checks. The arrays are stored by reference, so a caller that
 * changes an array it passed in also changes what this object exposes.
 */
using Monosyne;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents
{
    public class CashSlotBigIconsContext
    {
        public readonly int FakeBigIconId;
        public readonly int[] BigChipIconsIndexes;
        public readonly int[] BigIconsIndexes;
        public readonly int[] BigIconsForAllModes;
        public readonly IIconLocation BigIconPositionInViewReel;
        public readonly uint AmountEntityForShift;
        public readonly Size BigIconSize;
        public readonly string CleanSingleIconEventId;
        public readonly int[] HiLowIconIds;
        public readonly int[] ReelsIdForBigIcon;
        public readonly int BigScaterId;
        public readonly int BigWildId;

        /// <summary>
        /// Parameters come in a different order from the field declarations, so pass arguments by
        /// position with care or use named arguments.
        /// </summary>
        public CashSlotBigIconsContext(Size bigIconSize, int fakeBigIconId, int[] bigChipIconsIndexes, int[] bigIconsIndexes, int[] bigIconsForAllModes,
            int[] reelsIdForBigIcon, int[] hiLowIconIds, int bigScaterId, int bigWildId,
            string cleanSingleIconEventId, IIconLocation bigIconPositionInViewReel, uint amountEntityForShift)
        {
            BigIconSize = bigIconSize;
            FakeBigIconId = fakeBigIconId;
            BigChipIconsIndexes = bigChipIconsIndexes;
            BigIconPositionInViewReel = bigIconPositionInViewReel;
            ReelsIdForBigIcon = reelsIdForBigIcon;
            HiLowIconIds = hiLowIconIds;
            BigScaterId = bigScaterId;
            BigWildId = bigWildId;
            CleanSingleIconEventId = cleanSingleIconEventId;
            BigIconsIndexes = bigIconsIndexes;
            BigIconsForAllModes = bigIconsForAllModes;
            AmountEntityForShift = amountEntityForShift;
        }
    }
}
