// Stand-in for the framework's app lifecycle events contract (BRITEVEX.Contracts.Events.IAppEvents): the app going to
// the background and coming back.
using Core.Events;

namespace BRITEVEX.Contracts.Events
{
    public interface IAppEvents
    {
        IEventSource AppPausedEvent { get; }

        IEventSource AppResumedEvent { get; }
    }
}
