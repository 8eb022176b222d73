/*
 * Keeps a chain of async handlers and runs them strictly one after another when fired.
 * Subscriptions are added and removed without locks by retrying a compare-and-swap on the shared
 * delegate field. Fire awaits each handler in invocation order, so a handler starts only after the
 * previous one's task has completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MailRu
{
    internal class AsyncEvent
    {
        /// <summary>
        /// The initial no-op delegate keeps _fired non-null, so Fire can call GetInvocationList
        /// without a null check. It is always first in the list and completes at once.
        /// </summary>
        private Func<Task> _fired = () => Task.FromResult(new object());

        public event Func<Task> Fired
        {
            add
            {
                Func<Task> handler, compareHandler = _fired;
                do
                {
                    handler = compareHandler;
                    Func<Task> newHandler = (Func<Task>) Delegate.Combine(handler, value);
                    // The write happens only if _fired still equals the snapshot; otherwise the
                    // newer value is returned and the loop retries with it, so concurrent
                    // subscribers are not lost.
                    compareHandler = Interlocked.CompareExchange(ref _fired, newHandler, handler);
                } while (compareHandler != handler);
            }
            remove
            {
                Func<Task> handler, compareHandler = _fired;
                do
                {
                    handler = compareHandler;
                    Func<Task> newHandler = (Func<Task>) Delegate.Remove(handler, value);
                    compareHandler = Interlocked.CompareExchange(ref _fired, newHandler, handler);
                } while (compareHandler != handler);
            }
        }

        public async Task Fire()
        {
            IEnumerable<Func<Task>> handlers = _fired.GetInvocationList().Cast<Func<Task>>();
            foreach (Func<Task> eventHandler in handlers)
            {
                // If a handler throws, the exception leaves Fire here and the handlers after it
                // are not run.
                await eventHandler();
            }
        }
    }
}
