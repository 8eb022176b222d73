/*
 * Declares a widget notification view that shows a batch of notifications, focuses the widget,
 * optionally for a set time, and exposes the min-bet notification id.
 */
using BRITEVEX.Presenters.Presenter;
using System;
using System.Threading;

namespace BRITEVEX.CasinoGuard.Widget.Presenter.Interface
{
    public interface ICasinoGuardWidgetNotificationView : IPresenterView
    {
        string MinBetNotificationId { get; }
        
        void ShowManyNotifications(string[] notifications, bool switchBack, CancellationToken token);

        void FocusWidget();

        void FocusWidgetForTime(TimeSpan time, CancellationToken token);
    }
}
