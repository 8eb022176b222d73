/*
 * Overridable checks that read the context's config and spin icons to decide whether and where
 * anticipation applies: how many target icons have landed up to a reel, how many could still land
 * on later reels, and whether a field or reel takes part. The class keeps no state of its own.
 */
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic
{
    public class AnticipatorPredicatesAggregator
    {
        /// <summary>
        /// Counts target icons on the field on reels 0 through reelIndex inclusive; e.g. target id
        /// 9 landing on reels 0, 2 and 4 with reelIndex 2 gives 2.
        /// </summary>
        public virtual int GetIconsIdAmountUpToReel(AnticipatorPredicatesAggregatorContext context, int gameFieldIndex, int reelIndex)
        {
            var targetIconIds = context.Config.TargetIconIds;
            var iconsNum = 0;
            foreach (var icon in context.SpinContext.Icons)
            {
                if (icon.GameFieldIndex == gameFieldIndex && icon.ReelIndex <= reelIndex && targetIconIds.Contains(icon.IconId))
                {
                    iconsNum++;
                }
            }
            return iconsNum;
        }

        /// <summary>
        /// Sums PossibleIconsAmountPerReels from reelIndex to the end; with [1, 1, 1, 2, 2] and
        /// reelIndex 3 it returns 4, and a reelIndex at or past the end returns 0.
        /// </summary>
        public virtual int GetMaxWinIconsPossibleFromReel(AnticipatorPredicatesAggregatorContext context, int reelIndex)
        {
            var anticipationParticipateIconsNumOutside = 0;
            for (var i = reelIndex; i < context.Config.PossibleIconsAmountPerReels.Count; i++)
            {
                anticipationParticipateIconsNumOutside += context.Config.PossibleIconsAmountPerReels[i];
            }
            return anticipationParticipateIconsNumOutside;
        }

        public virtual bool IsEnabledOnGameField(AnticipatorPredicatesAggregatorContext context, int gameFieldIndex)
        {
            return context.Config.GameFieldId == gameFieldIndex;
        }

        /// <summary>
        /// reelIndex must be within PossibleIconsAmountPerReels, or the list indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public virtual bool IsEnableAnticipationOnCurrentReel(AnticipatorPredicatesAggregatorContext context, int gameFieldIndex, int reelIndex)
        {
            return context.Config.PossibleIconsAmountPerReels[reelIndex] > 0;
        }

        /// <summary>
        /// Returns on the first matching icon, so it answers whether any target icon landed on
        /// exactly this reel.
        /// </summary>
        public virtual bool HasAnticipatedIconOnReel(AnticipatorPredicatesAggregatorContext context, int gameFieldIndex, int reelIndex)
        {
            foreach (var icon in context.SpinContext.Icons)
            {
                if (icon.GameFieldIndex == gameFieldIndex && icon.ReelIndex == reelIndex && context.Config.TargetIconIds.Contains(icon.IconId))
                {
                    return true;
                }
            }
            return false;
        }

        public virtual bool IsPossibleToActivateAnticipationOnNextReels(AnticipatorPredicatesAggregatorContext context,
                                                                        int gameFieldIndex,
                                                                        int reelIndex,
                                                                        int iconsAmountInStoppedReels,
                                                                        int possibleIconsAmountInRestReels)
        {
            // Both conditions must hold: with IconsMinNumForAnticipation 2, two stopped icons and
            // 3 still possible gives true, but 0 still possible gives false.
            return iconsAmountInStoppedReels >= context.Config.IconsMinNumForAnticipation && possibleIconsAmountInRestReels > 0;
        }
    }
}
