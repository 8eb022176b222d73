/*
 * Timer display taking a TimeSpan through set or update.
 */
using System;

namespace BRITEVEX.TimeMachine.UI.TimerUI.Contracts
{
    public interface ITimerViewControl
    {
        void SetTime(TimeSpan time);
        void UpdateTime(TimeSpan time);
    }
}
