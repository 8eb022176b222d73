/*
 * Icon enumerator that stops icon 0 from appearing twice in a row on a reel, unless the second one
 * sits at a mapped win position.
 */
using System;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.RegularSpins
{
    internal class LegendOfElementsIconEnumerator : DefaultIconEnumerator
    {
        /// <summary>
        /// Replacement icons, picked by the enumeration index modulo 10.
        /// </summary>
        private int[] _replaseIconTypes = {
            3, 4, 5, 6, 7, 8, 9, 10, 11, 12
        };

        public LegendOfElementsIconEnumerator(int reelCount, int lineCount) 
            : base(reelCount, lineCount)
        {
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            var result = base.GetNext(reelIndex, enumerationIndex);

            // Replaces only when the base icon is 0, its position is not listed in _mappedWinIndex
            // for the reel, and the base icon just before it is also 0.
            if (IsNotMappedBonusIconType(reelIndex, result, enumerationIndex) && 
                IsDoubleBonusIconsSequence(reelIndex, result, enumerationIndex))
            {
                result = ReplaceIconType(reelIndex, enumerationIndex);
            }
            return result;
        }

        private bool IsNotMappedBonusIconType(int reelIndex, int iconType, uint enumerationIndex)
        {
            return iconType == 0
                   && (_mappedWinIndex[reelIndex] == null || Array.FindIndex(_mappedWinIndex[reelIndex], arg => arg == enumerationIndex) == -1);
        }

        private bool IsDoubleBonusIconsSequence(int reelIndex, int iconType, uint enumerationIndex)
        {
            if (enumerationIndex == 0)
            {
                // Index 0 has no predecessor, so it is never replaced.
                return false;
            }
            // The previous icon is compared by its base value, not its replacement, so in a base
            // run 0, 0, 0 both the second and third are replaced.
            return base.GetNext(reelIndex, enumerationIndex - 1) == iconType;
        }

        private int ReplaceIconType(int reelIndex, uint enumerationIndex)
        {
            // Example: enumeration index 23 gives 23 % 10 = 3, which selects icon 6.
            var next = enumerationIndex % _replaseIconTypes.Length;
            return _replaseIconTypes[next];
        }
    }
}
