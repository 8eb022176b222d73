/*
 * Payment page tile view: raises BuyClicked, shows amount and price as ready-made strings, and
 * picks its icon from tile type and package size index.
 */
using System;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoStore.ViewModel.Tiles;

namespace BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces
{
    public interface ISlotoStorePaymentPageTileView : IPresenterView
    {
        event Action BuyClicked;

        void SetAmount(string amountText);
        void SetMainBenefitIcon(SlotoStoreTileType tileType, int packageSizeIndex);
        void SetPrice(string price);
    }
}
