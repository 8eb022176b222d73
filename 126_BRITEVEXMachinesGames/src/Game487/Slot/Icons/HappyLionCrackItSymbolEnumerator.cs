/*
 * Adds a correction step on top of CleanCorrectionsSymbolEnumerator. When the base enumerator
 * yields one of the special icons, that icon may be swapped for one from the correction function
 * passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using BRITEVEX.Machines.Slot.Common.Common;
using BRITEVEX.Machines.Slots.Games.Common.IconEnumerators;

namespace BRITEVEX.Machines.Games.Game487.Slot.Icons
{
    internal class HappyLionCrackItSymbolEnumerator : CleanCorrectionsSymbolEnumerator
    {
        public HappyLionCrackItSymbolEnumerator(int reelCount, int lineCount,
            IEnumerable<Symbol> symbols, Func<int, int> correctFunction,
            int[][] symbolReels = null) :
            base(reelCount, lineCount, symbols, correctFunction, symbolReels)
        {
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            var result = base.GetNext(reelIndex, enumerationIndex);

            if (HappyLionCrackItConstants.SpecialIcons.Contains(result)) 
                result = GetCorrectIconIndex(reelIndex, enumerationIndex, result);

            return result;
        }

        private int GetCorrectIconIndex(int reelIndex, uint enumerationIndex, int result)
        {
            // FindIndex returns -1 when nothing matches, so the correction applies only when
            // enumerationIndex - 1 is the first entry of this reel's mapped win indices. It also
            // needs the reel's win tape to hold a special icon; otherwise the base icon stands.
            if (Array.FindIndex(MappedWinIndex[reelIndex], arg => arg == enumerationIndex - 1) == 0)
            {
                if (WinTapes[reelIndex].Any(x => HappyLionCrackItConstants.SpecialIcons.Contains(x)))
                    result = CorrectFunction(reelIndex);
            }
            return result;
        }
    }
}
