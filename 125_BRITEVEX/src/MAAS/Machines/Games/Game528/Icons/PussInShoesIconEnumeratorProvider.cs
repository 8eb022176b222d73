/*
 * Supplies the icon enumerator for fake reels. It builds a SymbolEnumerator from the slot's
 * column, row and symbol settings and gives it CorrectFunction, which maps a reel index to a
 * random filler id. The id comes from the wide list for one configured reel and from the regular
 * list for all the others.
 */
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using System.Collections.Generic;

namespace BRITEVEX.MAAS.Machines.Games.Game528.Icons
{
    public class PussInShoesIconEnumeratorProvider : SymbolIconEnumeratorProvider
    {
        private readonly IReadOnlyList<int> _regularIconIds;
        private readonly IReadOnlyList<int> _wideIconIds;
        private readonly int _reelWithWideIcons;
        /// <summary>
        /// There is one Random per provider, shared by every enumerator it creates.
        /// </summary>
        private readonly System.Random _random = new System.Random();

        public PussInShoesIconEnumeratorProvider(
            IReadOnlyList<int> regularIconIds,
            IReadOnlyList<int> wideIconIds,
            int reelWithWideIcons)
        {
            _regularIconIds = regularIconIds;
            _wideIconIds = wideIconIds;
            _reelWithWideIcons = reelWithWideIcons;
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            return new SymbolEnumerator(
                ConfigDataSource.SlotParams.SlotColumns,
                ConfigDataSource.SlotParams.SlotRows,
                ConfigDataSource.SlotParams.Symbols, CorrectFunction,
                additionalIconsWithReelsWeight: null,
                isColumnWiseIconAssignment: false);
        }
        
        /// <summary>
        /// Random.Next has an exclusive upper bound, so the index drawn is always valid for a
        /// non-empty list. With the game configuration, reel index 1 yields one of ids 23 to 34,
        /// and reel 0 or 4 yields one of ids 3 to 14.
        /// </summary>
        private int CorrectFunction(int reelIndex)
        {
            var iconsCollection = reelIndex == _reelWithWideIcons 
                ? _wideIconIds 
                : _regularIconIds;
                
            return iconsCollection[_random.Next(0, iconsCollection.Count)];
        }
    }
}
