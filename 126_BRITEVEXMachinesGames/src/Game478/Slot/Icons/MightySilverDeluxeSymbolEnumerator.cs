/*
 * Symbol enumerator that checks the symbol one position earlier on the same reel. When that symbol
 * is a jackpot icon, it returns the next symbol's index plus 100; otherwise it returns the base
 * result unchanged.
 */
namespace BRITEVEX.Machines.Games.Game478.Slot.Icons
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using global::ReelsEngine;

    internal class MightySilverDeluxeSymbolEnumerator : SymbolEnumerator
    {
        public MightySilverDeluxeSymbolEnumerator(int reelCount, int lineCount, IEnumerable<Symbol> symbols, Func<int, int> correctFunction, int[][] symbolReels = null, bool extendedBottomCorrection = false)
            : base(reelCount, lineCount, symbols, correctFunction, symbolReels, extendedBottomCorrection)
        {
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            // With enumerationIndex 0 the subtraction wraps to uint.MaxValue, since uint
            // arithmetic is unchecked by default.
            var current = base.GetNext(reelIndex, enumerationIndex - 1);
            var next = base.GetNext(reelIndex, enumerationIndex);

            if (MightySilverDeluxeConstants.JackpotIcons.Contains(current))
            {
                // For example, if the earlier symbol is a jackpot icon and the base gives 7, the
                // result is 107.
                return next + 100;
            }

            return next;
        }
    }
}
