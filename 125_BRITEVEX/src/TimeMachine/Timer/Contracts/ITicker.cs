/*
 * A startable, stoppable source of Elapsed events.
 */
using System;

namespace BRITEVEX.TimeMachine.Timer.Contracts
{
    public interface ITicker
    {
        void Start();
        void Stop();

        event Action Elapsed;
    }
}
