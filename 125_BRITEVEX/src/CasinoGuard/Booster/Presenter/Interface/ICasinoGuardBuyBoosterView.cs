/*
 * Buy booster view contract: raises BuyClicked and takes show or hide calls, a double cost and an
 * int spin count.
 */
namespace BRITEVEX.CasinoGuard.Booster.Presenter.Interface
{
    using System;
    using BRITEVEX.Presenters.Presenter;

    public interface ICasinoGuardBuyBoosterView: IPresenterView
    {
        event Action BuyClicked;

        void HideBuyButton();
        void ShowBoosterActive();
        void ShowBuyButton();
        void SetCost(double cost);
        void SetSpinCount(int count);
    }
}
