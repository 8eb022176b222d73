/*
 * Holds the store's tile view models grouped by section type. The dictionary is kept by reference,
 * so later changes by the caller show through.
 */
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using System.Collections.Generic;

namespace BRITEVEX.SlotoStore.ViewModel
{
    public class SlotoStoreGridModel
    {
        public readonly Dictionary<SlotoStoreSectionType, SlotoStoreTileViewModel[]> TilesPerTab;

        public SlotoStoreGridModel(Dictionary<SlotoStoreSectionType, SlotoStoreTileViewModel[]> tilesPerTab)
        {
            TilesPerTab = tilesPerTab;
        }
    }
}
