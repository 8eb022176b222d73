/*
 * Supplies reel symbols as the base enumerator does, but keeps a low icon on the position right
 * after each reel's first mapped win index. GetNext takes the base choice and overrides it only
 * when that position would otherwise show a symbol outside the low icon list.
 */
using System.Collections.Generic;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game361.Slot
{
    class RainforestKingIconEnumerator : SymbolEnumerator
    {
        private readonly int[] _lowIconIds;

        public RainforestKingIconEnumerator(int reelCount, int lineCount, IEnumerable<Symbol> symbols, System.Func<int, int> correctFunction, int[][] symbolReels, int[] lowIconIds)
            : base(reelCount, lineCount, symbols, correctFunction, symbolReels, false)
        {
            _lowIconIds = lowIconIds;
        }
        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            var next = base.GetNext(reelIndex, enumerationIndex);
            // The override applies only if the reel has a win mapping, the current index directly
            // follows its first entry, and the base symbol is not already a low icon.
            if (MappedWinIndex[reelIndex] != null
                && MappedWinIndex[reelIndex][0] == enumerationIndex - 1
                && System.Array.IndexOf(_lowIconIds, next) < 0)
            {
                // Cycles through the low icons by index; with three low icons and enumerationIndex
                // 7, it picks _lowIconIds[1].
                next = _lowIconIds[enumerationIndex % _lowIconIds.Length];
            }
            return next;
        }
    }
}
