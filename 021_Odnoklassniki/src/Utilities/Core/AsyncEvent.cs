/*
 * Keeps a multicast list of asynchronous handlers that any thread can add to or remove from
 * without locks. Firing it runs each handler to completion before the next one starts.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Odnoklassniki.Utilities.Core
{
    public class AsyncEvent
    {
        /// <summary>
        /// Starts as a no-op that returns a completed task, so _fired is never null and Fire works
        /// when nobody has subscribed.
        /// </summary>
        private Func<Task> _fired = () => Task.FromResult(new object());
        
        public event Func<Task> Fired
        {
            add
            {
                Func<Task> initial, computed;
                // Compare-and-swap retry: if another thread changed _fired after it was read, the
                // combined delegate is rebuilt from the newer value.
                do
                {
                    initial = _fired;
                    computed = initial + value;
                }
                while (Interlocked.CompareExchange(ref _fired, computed, initial) != initial);
            }
            remove
            {
                Func<Task> initial;
                var computed = _fired;
                do
                {
                    initial = computed;
                    var uncomputed = initial - value;
                    computed = Interlocked.CompareExchange(ref _fired, uncomputed, initial);
                }
                while (computed != initial);
            }
        }

        public async Task Fire()
        {
            var invocationList = _fired.GetInvocationList().Cast<Func<Task>>();
            foreach (var func in invocationList)
            {
                // Handlers run in subscription order, and an exception from one handler stops the
                // rest and faults the returned task.
                await func();
            }
        }
    }
}
