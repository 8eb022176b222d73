/*
 * Contract that receives tile content through SetData and returns nothing.
 */
using BRITEVEX.SlotoStore.ViewModel.Tiles;

namespace BRITEVEX.SlotoStore.Presenter.Tiles.Factory
{
    public interface ISlotoStoreTilePresenterFactory
    {
        void SetData(SlotoStoreTileContent tileContent);
    }
}
