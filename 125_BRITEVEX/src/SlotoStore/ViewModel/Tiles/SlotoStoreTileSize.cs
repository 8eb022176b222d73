/*
 * Tile sizes; Standard is 0 and therefore the default value.
 */
namespace BRITEVEX.SlotoStore.ViewModel.Tiles
{
    public enum SlotoStoreTileSize
    {
        Standard,

        Large,

        Small,
    }
}
