/*
 * View contract for an item timer: days and text setters, a start call taking an update callback,
 * and finished and expired signals.
 */
using System;

namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    public interface IInboxTimerView
    {
        void SetTimerDaysText(int days);

        void SetTimerText(string timerText);

        void StartTimer(Action updateFunction);

        void TimerFinished();

        void TimerExpired();
    }
}
