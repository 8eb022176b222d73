/*
 * Raid alert timer view: show, hide, and set the text from a remaining TimeSpan.
 */
namespace BRITEVEX.CasinoGuard.Timer.View.Interface
{
    using System;
    using BRITEVEX.Presenters.Presenter;

    public interface ICasinoGuardRaidAlertTimerView: IPresenterView
    {
        void ShowAlertTimer();
        void HideAlertTimer();
        void SetAlertTimerText(TimeSpan timeLeft);
    }
}
