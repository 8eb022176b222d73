// Stand-in for the remote resources library's progress reporter (RemoteResources.ProgressReporter<TKey>): the state of
// each bundle's download, as it is set.
using System.Collections.Concurrent;

namespace RemoteResources
{
    public enum ProgressState
    {
        NotStarted,
        Downloading,
        CachedAndValidated,
        Invalidated,
        ReadyToDownload,
        /// <summary>The names 125/Adventures' map station reads a machine's download by: done, not begun, under way.</summary>
        Completed = CachedAndValidated,
        Awaiting = NotStarted,
        Repeated = Downloading
    }

    public class ProgressReporter<TKey>
    {
        private readonly ConcurrentDictionary<TKey, ProgressState> _states = new ConcurrentDictionary<TKey, ProgressState>();

        public void SetState(TKey id, ProgressState state)
        {
            _states[id] = state;
        }

        public ProgressState GetState(TKey id) => _states.TryGetValue(id, out var state) ? state : ProgressState.NotStarted;
    }
}
