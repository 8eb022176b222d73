/*
 * Tile view contract whose only member recolors the buy button.
 */
using Monosyne;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces
{
    public interface ISlotoStoreDynamicContentTileView : IPresenterView
    {
        void SetBuyButtonColor(Color color);
    }
}
