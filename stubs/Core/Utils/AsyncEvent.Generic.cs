// Stand-in for Core.Utils.AsyncEvent<T> (maker's framework): an event with a value whose handlers return tasks; Fire
// runs them one after another, awaiting each; a handler that fails does not keep the value from the others.
using System;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace Core.Utils
{
    public class AsyncEvent<T>
    {
        public event Func<T, Task> Fired;

        public async Task Fire(T value)
        {
            var handlers = Fired;
            if (handlers == null)
                return;
            // Every handler gets the value; the first failure is thrown once all have run.
            Exception failure = null;
            foreach (Func<T, Task> handler in handlers.GetInvocationList())
            {
                try
                {
                    await handler(value);
                }
                catch (Exception e)
                {
                    failure = failure ?? e;
                }
            }
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }
    }
}
