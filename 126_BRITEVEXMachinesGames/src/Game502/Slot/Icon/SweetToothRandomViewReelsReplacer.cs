/*
 * Rewrites the view reels for each configured game field that the engine switcher reports will be
 * active in the spin response. Field 0 gets every cell filled with icons drawn at random from the
 * target list. Any other field gets the response's new sticky chips written at their positions.
 * TryReplaceIcons returns true once any listed field is active and false when none is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Games.Game502.Slot.Icon
{
    public class SweetToothRandomViewReelsReplacer : IIconReplacer
    {
        /// <summary>
        /// Must be non-empty for field 0. With an empty array Random.Next(0, 0) returns 0, and
        /// indexing element 0 throws.
        /// </summary>
        private readonly int[] _targetIconIds;
        private readonly int[] _willBeActiveGameFieldIndexes;
        private readonly SweetToothValuesCalculator _valuesCalculator;

        public SweetToothRandomViewReelsReplacer(int[] targetIconIds, int[] willBeActiveGameFieldIndexes)
        {
            _targetIconIds = targetIconIds;
            _willBeActiveGameFieldIndexes = willBeActiveGameFieldIndexes;
            _valuesCalculator = new SweetToothValuesCalculator();
        }

        /// <summary>
        /// The form 502's slot components call: with the name of the view model the filler is for (regular or free
        /// spins); the name is stored only (nothing reads it).
        /// </summary>
        public SweetToothRandomViewReelsReplacer(int[] targetIconIds, string viewModelName, int[] willBeActiveGameFieldIndexes)
            : this(targetIconIds, willBeActiveGameFieldIndexes)
        {
            ViewModelName = viewModelName;
        }

        public string ViewModelName { get; }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            var result = false;
            foreach (var gameFieldIndex in _willBeActiveGameFieldIndexes)
            {
                if (iconReplaceContext.EngineSwitcher.WillBeActiveGameField(gameFieldIndex, iconReplaceContext.SpinResponse))
                {
                    if (gameFieldIndex == 0)
                    {
                        FillRandomViewReels(iconReplaceContext.ViewReels, new Random());
                        result = true;
                    }
                    else
                    {
                        // Every active non-zero field writes the same response's chips into the
                        // one shared ViewReels grid, so several such fields repeat identical
                        // writes.
                        ReplaceChips(iconReplaceContext);
                        result = true;
                    }
                }
            }
            return result;
        }

        private void ReplaceChips(IconReplaceContext iconReplaceContext)
        {
            var chips = _valuesCalculator.ReadNewStickyIconsFromResponse(iconReplaceContext.SpinResponse);

            foreach (var chip in chips)
            {
                var reelIndex = chip.Position/5;
                var lineIndex = chip.Position%5;
                iconReplaceContext.ViewReels[lineIndex][reelIndex] = chip.Icon;
            }
        }

        private void FillRandomViewReels(List<List<int>> viewReels, Random random)
        {
            for (var line = 0; line < viewReels.Count; line++)
            {
                // The column count comes from the first row, so every row must be at least that
                // long. An empty grid is safe, because the outer condition fails before First() is
                // reached.
                for (var reel = 0; reel < viewReels.First().Count; reel++)
                {
                    viewReels[line][reel] = _targetIconIds[random.Next(0, _targetIconIds.Length)];
                }
            }
        }
    }
}
