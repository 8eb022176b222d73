/*
 * Runs queued async steps one at a time, each returning whether it succeeded. Adding to an empty
 * queue starts a run. A step stays in the queue while it runs, so later adds only append. A false
 * result clears the remaining steps, completes Wait with false and raises OnError; otherwise Wait
 * completes with true once the queue drains.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;

namespace BRITEVEX.HiddenObject.Common
{
    public class TaskQueue
    {
        public event Action OnError = () => { };
        private TaskCompletionSource<bool> _tasksCompleteTcs;
        private readonly ConcurrentQueue<Func<Task<bool>>> _queue = new ConcurrentQueue<Func<Task<bool>>>();

        public void Add(Func<Task<bool>> func)
        {
            _queue.Enqueue(func);
            // Count is 1 only when nothing was running, because the running step is dequeued only
            // after it finishes.
            if (_queue.Count == 1)
            {
                ProceedTask();
            }
        }

        public Task<bool> Wait()
        {
            if (_tasksCompleteTcs == null)
            {
                return Task.FromResult(true);
            }

            return _tasksCompleteTcs.Task;
        }

        private async void ProceedTask()
        {
            _tasksCompleteTcs = new TaskCompletionSource<bool>();
            while (_queue.Any())
            {
                _queue.TryPeek(out Func<Task<bool>> func);
                bool result = await func.Invoke();
                if (!result || !_queue.TryDequeue(out func))
                {
                    _tasksCompleteTcs.SetResult(false);
                    ClearQueue();
                    OnError();
                    return;
                }
            }

            _tasksCompleteTcs.SetResult(true);
        }

        private void ClearQueue()
        {
            while (_queue.Any())
            {
                _queue.TryDequeue(out Func<Task<bool>> _);
            }
        }
    }
}
