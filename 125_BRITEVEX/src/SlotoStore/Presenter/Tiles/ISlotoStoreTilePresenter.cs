/*
 * Tile presenter contract: SetData hands it the content of one tile.
 */
using BRITEVEX.SlotoStore.ViewModel.Tiles;

namespace BRITEVEX.SlotoStore.Presenter.Tiles
{
    public interface ISlotoStoreTilePresenter
    {
        void SetData(SlotoStoreTileContent tileContent);
    }
}
