/*
 * Holds the absolute end time a countdown presenter counts toward, as a DateTime.
 */
using System;

namespace BRITEVEX.CasinoGuard.Utils.CountdownPresenter
{
    public class CasinoGuardTimerPresenterParams
    {
        public readonly DateTime TimerEndTime;

        public CasinoGuardTimerPresenterParams(DateTime timerEndTime)
        {
            TimerEndTime = timerEndTime;
        }
    }
}
