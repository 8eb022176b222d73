// Stand-in for the framework's task queue (Core.Utils.TaskQueuer): runs at most the given number of tasks at a time;
// the others wait their turn.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Utils
{
    public class TaskQueuer
    {
        private readonly SemaphoreSlim _slots;

        public TaskQueuer(int maxConcurrent)
        {
            _slots = new SemaphoreSlim(maxConcurrent);
        }

        public async Task<T> PerformInQueue<T>(Func<Task<T>> task, CancellationToken token)
        {
            await _slots.WaitAsync(token);
            try
            {
                return await task();
            }
            finally
            {
                _slots.Release();
            }
        }
    }
}
