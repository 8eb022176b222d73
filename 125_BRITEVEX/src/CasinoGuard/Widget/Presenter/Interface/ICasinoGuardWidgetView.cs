/*
 * Declares the widget view: click and ready events, progress lock and unlock, and enabling of the
 * widget button.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Widget.Presenter.Interface
{
    public interface ICasinoGuardWidgetView : IPresenterView
    {
        event Action WidgetViewClicked;
        event Action WidgetReady;

        void LockProgress();

        void UnlockProgress();

        void SetWidgetButtonEnabled(bool enabled);
    }
}
