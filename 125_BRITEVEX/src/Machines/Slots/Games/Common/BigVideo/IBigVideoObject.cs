/*
 * A disposable video with an integer duration, started and stopped with parameters, that also
 * supplies an interval action for preparing it.
 */
using Monosyne.Actions.Interval;
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.BigVideo
{
    public interface IBigVideoObject : IDisposable
    {
        int Duration { get; }
        void Start(BigVideoParameters parameters);
        void Stop(BigVideoParameters parameters);
        AbstractIntervalAction GetPrepareAction(BigVideoParameters parameters);
    }
}
