/*
 * Symbol enumerator that can swap a single-view icon for a corrected one. When the base returns an
 * id from the list and the previous enumeration index sits in slot 0 of that reel's
 * MappedWinIndex, CorrectFunction supplies the id instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;

namespace BRITEVEX.Machines.Games.Game456.Slot.FakeReels
{
    public class AmazeMeIconEnumerator : SymbolEnumerator
    {
        private readonly List<int> _singleViewReelIconsIds;

        public AmazeMeIconEnumerator(
            int reelCount, 
            int lineCount, 
            IEnumerable<Symbol> symbols, 
            Func<int, int> correctFunction, 
            List<int> singleViewReelIconsIds) 
            : base(reelCount, lineCount, symbols, correctFunction, null, true)
        {
            _singleViewReelIconsIds = singleViewReelIconsIds;
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            var next = base.GetNext(reelIndex, enumerationIndex);

            // FindIndex returns -1 when no entry matches, so only a match in slot 0 triggers the
            // swap.
            if (_singleViewReelIconsIds.Contains(next)
                && Array.FindIndex(MappedWinIndex[reelIndex], arg => arg == enumerationIndex - 1) == 0)
                return CorrectFunction.Invoke(reelIndex);
            return next;
        }
    }
}
