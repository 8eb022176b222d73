/*
 * Overwrites the whole view reel grid with icons drawn uniformly from the target ids whenever one
 * of the configured game fields will be active. The old contents are discarded, not inspected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Commands;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
    public class RandomViewReelsReplacer : IIconReplacer
    {
        private readonly int[] _targetIconIds;
        private readonly int[] _willBeActiveGameFieldIndexes;

        public RandomViewReelsReplacer(int[] targetIconIds, int[] willBeActiveGameFieldIndexes)
        {
            _targetIconIds = targetIconIds;
            _willBeActiveGameFieldIndexes = willBeActiveGameFieldIndexes;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            bool hasReplaces = false;
            foreach (var fieldIndex in _willBeActiveGameFieldIndexes)
            {
                if (iconReplaceContext.EngineSwitcher.WillBeActiveGameField(fieldIndex, iconReplaceContext.SpinResponse))
                {
                    // A new Random per active field; with several active fields the grid is
                    // refilled once for each.
                    FillRandomViewReels(iconReplaceContext.ViewReels, new Random());
                    hasReplaces = true;
                }
            }
            return hasReplaces;
        }

        private void FillRandomViewReels(List<List<int>> viewReels, Random random)
        {
            for (int reelIndex = 0; reelIndex < viewReels.Count; reelIndex++)
            {
                // The row count comes from the first reel, so every reel needs at least that many
                // rows and extra rows on longer reels stay untouched. The target ids must be
                // non-empty.
                for (int lineIndex = 0; lineIndex < viewReels.First().Count; lineIndex++)
                {
                    viewReels[reelIndex][lineIndex] = _targetIconIds[random.Next(0, _targetIconIds.Length)];
                }
            }
        }
    }
}
