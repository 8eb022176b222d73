/*
 * Declares a presenter view that raises StartAutoCloseTimer and can be closed through
 * AutoClosePopup.
 */
using System;
using Monosyne;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Utils.AutoClosePresenter
{
    public interface ICasinoGuardAutoCloseablePopup : IPresenterView
    {
        event Action StartAutoCloseTimer;

        Game GameContainer { get; }

        void AutoClosePopup();
    }
}
