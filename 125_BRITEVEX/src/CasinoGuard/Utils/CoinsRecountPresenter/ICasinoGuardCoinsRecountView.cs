/*
 * Declares a view that raises StartRecount and displays a coin amount given as a double.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Utils.CoinsRecountPresenter
{
    public interface ICasinoGuardCoinsRecountView : IPresenterView
    {
        event Action StartRecount;

        void SetCoinsAmount(double coins);
    }
}
