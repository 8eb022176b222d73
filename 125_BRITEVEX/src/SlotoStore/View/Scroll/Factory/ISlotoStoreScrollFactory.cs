/*
 * Builds a grid from an array of tile view models and a bounding rectangle.
 */
using Monosyne;
using BRITEVEX.SlotoStore.ViewModel.Tiles;

namespace BRITEVEX.SlotoStore.View.Scroll.Factory
{
    public interface ISlotoStoreScrollFactory
    {
        SlotoStoreGrid CreateScroll(SlotoStoreTileViewModel[] tiles, Rectangle bounds);
    }
}
