/*
 * Maps configuration strings to section, tile size and tile type enums, each returning a bool with
 * the enum as an out value.
 */
using BRITEVEX.SlotoStore.ViewModel.Tiles;

namespace BRITEVEX.SlotoStore.ViewModel.Builder.Interfaces
{
    public interface ISlotoStoreConfigurationConverter
    {
        bool TryGetSectionType(string sectionTypeString, out SlotoStoreSectionType sectionType);
        bool TryGetTileSize(string tileSizeString, out SlotoStoreTileSize tileSize);
        bool TryGetTileType(string tileTypeString, out SlotoStoreTileType tileType);
    }
}
