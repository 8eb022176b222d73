/*
 * Tightens the base predicate aggregator so that anticipation counts only when target icons show
 * on every reel before the one being checked. Each override combines the base result with
 * HasAntipatorIconsOnAllPreviousReels. Once one earlier reel has fewer than the minimum target
 * icons, the icon count falls to 0 and both enable checks become false.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic
{
    class ConsecutiveAnticipatorPredicatesAggregator : AnticipatorPredicatesAggregator
    {
        /// <summary>
        /// Minimum number of target icons that each earlier reel must show; defaults to 1.
        /// </summary>
        private readonly int _minIconsCountPerReelForAnticipation;
        
        public ConsecutiveAnticipatorPredicatesAggregator(int minIconsCountPerReelForAnticipation = 1)
        {
            _minIconsCountPerReelForAnticipation = minIconsCountPerReelForAnticipation;
        }
        
        public override int GetIconsIdAmountUpToReel(AnticipatorPredicatesAggregatorContext context, int gameFieldIndex, int reelIndex)
        {
            if (!HasAntipatorIconsOnAllPreviousReels(context, reelIndex, context.Config.TargetIconIds)) 
            {
                return 0;
            }
            return base.GetIconsIdAmountUpToReel(context, gameFieldIndex, reelIndex);
        }

        public override bool IsPossibleToActivateAnticipationOnNextReels(AnticipatorPredicatesAggregatorContext context, int gameFieldIndex, int reelIndex, int iconsAmountInStoppedReels, int possibleIconsAmountInRestReels)
        {
            return base.IsPossibleToActivateAnticipationOnNextReels(context, gameFieldIndex, reelIndex, iconsAmountInStoppedReels, possibleIconsAmountInRestReels)
                   && HasAntipatorIconsOnAllPreviousReels(context, reelIndex, context.Config.TargetIconIds);
        }

        public override bool IsEnableAnticipationOnCurrentReel(AnticipatorPredicatesAggregatorContext context, int gameFieldIndex, int reelIndex)
        {
            return base.IsEnableAnticipationOnCurrentReel(context, gameFieldIndex, reelIndex) 
                   && HasAntipatorIconsOnAllPreviousReels(context, reelIndex, context.Config.TargetIconIds);
        }

        /// <summary>
        /// Counts icons in SpinContext.Icons by ReelIndex and IconId alone for reels 0 to
        /// reelIndex-1. For example, min 1 and reelIndex 3 with target icons on reels 0 and 1 but
        /// none on 2 gives false. reelIndex 0 checks no reels and gives true.
        /// </summary>
        protected virtual bool HasAntipatorIconsOnAllPreviousReels(AnticipatorPredicatesAggregatorContext context, int reelIndex, ICollection<int> iconIds)
        {
            for (int currentReel = 0; currentReel < reelIndex; currentReel++)
            {
                // The copy gives the lambda its own variable for this iteration.
                int currentReelCopy = currentReel;
                var currentReelIcons = context.SpinContext.Icons
                    .Where(icon => icon.ReelIndex == currentReelCopy && iconIds.Contains(icon.IconId))
                    .Count();
                if (currentReelIcons < _minIconsCountPerReelForAnticipation)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
