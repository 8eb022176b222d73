/*
 * Creates AmazeMeIconEnumerator instances from the configured slot columns, rows and symbols,
 * together with the single-view id list given at construction.
 */
using System.Collections.Generic;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;

namespace BRITEVEX.Machines.Games.Game456.Slot.FakeReels
{
    internal class AmazeMeIconEnumeratorProvider : IconEnumeratorProviderBase
    {
        private readonly List<int> _singleViewReelIconsIds;
        
        public AmazeMeIconEnumeratorProvider(List<int> singleViewReelIconsIds)
        {
            _singleViewReelIconsIds = singleViewReelIconsIds;
        }
        
        public override IIconEnumerator CreateIconEnumerator()
        {
            return new AmazeMeIconEnumerator(
                ConfigDataSource.SlotParams.SlotColumns,
                ConfigDataSource.SlotParams.SlotRows,
                ConfigDataSource.SlotParams.Symbols, 
                _ => ConfigDataSource.Random.Next(3, 7),
                _singleViewReelIconsIds);
        }
    }
}
