// Stand-in for the framework's SF.Common.Utils.Polling.SingleTaskPollingServiceBase<T>, the base of 125/DashPoints'
// and 125/Dashes' state services: polls the service's SingleTask on the polling timer and hands each result to
// ProcessData on the game thread. The first poll comes after the initial interval; a model's expiration
// (SetupPollingTask) marks it expired when reached (SetExpiredModel) and polls again; without one, the next poll comes
// after the refresh interval. Disposing stops polling and cancels DisposeToken.
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Threading;

namespace SF.Common.Utils.Polling
{
    public abstract class SingleTaskPollingServiceBase<T> : IDisposable
    {
        private readonly IPollingService _pollingService;
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly TimeSpan _refreshInterval;
        private readonly CancellationTokenSource _disposeTokenSource = new CancellationTokenSource();
        private readonly object _lock = new object();
        private IDisposable _pollingTask;

        protected SingleTaskPollingServiceBase(IPollingService pollingService, IThreadEnvironment threadEnvironment, int refreshIntervalMs, int initialIntervalMs)
        {
            _pollingService = pollingService;
            _threadEnvironment = threadEnvironment;
            _refreshInterval = TimeSpan.FromMilliseconds(refreshIntervalMs);
            Schedule(TimeSpan.FromMilliseconds(initialIntervalMs), false);
        }

        protected CancellationToken DisposeToken => _disposeTokenSource.Token;

        /// <summary>The request that one poll makes.</summary>
        protected abstract Task<T> SingleTask { get; }

        /// <summary>Takes a poll's result, on the game thread.</summary>
        protected abstract void ProcessData(T data);

        /// <summary>Called on the game thread when the expiration set by SetupPollingTask is reached, before the poll.</summary>
        protected virtual void SetExpiredModel()
        {
        }

        /// <summary>Replaces the pending poll with one at the expiration; one already past polls after the refresh interval.</summary>
        protected void SetupPollingTask(DateTime expiration)
        {
            var delay = expiration - DateTime.UtcNow;
            if (delay > TimeSpan.Zero)
                Schedule(delay, true);
            else
                Schedule(_refreshInterval, false);
        }

        protected void ClearPollingTask()
        {
            lock (_lock)
            {
                _pollingTask?.Dispose();
                _pollingTask = null;
            }
        }

        private void Schedule(TimeSpan delay, bool expires)
        {
            lock (_lock)
            {
                _pollingTask?.Dispose();
                _pollingTask = null;
                if (DisposeToken.IsCancellationRequested)
                    return;
                IDisposable task = null;
                task = _pollingService.Schedule(delay, () => Poll(task, expires));
                _pollingTask = task;
            }
        }

        private async Task Poll(IDisposable task, bool expires)
        {
            if (expires)
                await Run(SetExpiredModel);
            var data = await SingleTask;
            if (DisposeToken.IsCancellationRequested)
                return;
            await Run(() => ProcessData(data));
            // Unless the data set a new expiration (or a newer poll was scheduled meanwhile), poll again after the
            // refresh interval.
            lock (_lock)
            {
                if (_pollingTask != task)
                    return;
            }
            Schedule(_refreshInterval, false);
        }

        private Task Run(Action action)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            _threadEnvironment.Post(() =>
            {
                try
                {
                    if (!DisposeToken.IsCancellationRequested)
                        action();
                    done.TrySetResult(true);
                }
                catch (Exception e)
                {
                    done.TrySetException(e);
                }
            });
            return done.Task;
        }

        public virtual void Dispose()
        {
            _disposeTokenSource.Cancel();
            ClearPollingTask();
        }
    }
}
