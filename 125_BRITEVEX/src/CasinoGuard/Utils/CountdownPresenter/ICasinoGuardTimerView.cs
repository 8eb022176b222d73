/*
 * Declares a view that renders the remaining time from a TimeSpan.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Utils.CountdownPresenter
{
    public interface ICasinoGuardTimerView : IPresenterView
    {
        void SetTimerText(TimeSpan timeLeft);
    }
}
