/*
 * Data for one scroll row. Size picks its layout in SlotoStoreScrollItem, which shows the first
 * content model and, for small rows, also the second.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoStore.ViewModel.Tiles
{
    public class SlotoStoreTileViewModel
    {
        public readonly bool IsSticky;
        public readonly List<SlotoStoreTileContent> TileContentModels;
        public readonly SlotoStoreTileSize Size;

        public SlotoStoreTileViewModel(bool isSticky, List<SlotoStoreTileContent> tileContentModels, SlotoStoreTileSize size)
        {
            IsSticky = isSticky;
            TileContentModels = tileContentModels;
            Size = size;
        }
    }

}
