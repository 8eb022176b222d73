// Stand-in for the framework's SF.Common.Utils.Polling.IPollingService: the timer that SingleTaskPollingServiceBase
// schedules its polls on (125/DashPoints' and 125/Dashes' services take it and hand it to their base).
using System;
using System.Threading.Tasks;

namespace SF.Common.Utils.Polling
{
    public interface IPollingService
    {
        /// <summary>Runs the poll once the delay has passed, unless the returned handle is disposed before.</summary>
        IDisposable Schedule(TimeSpan delay, Func<Task> poll);
    }
}
