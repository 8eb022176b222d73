// Stand-in for Core.Utils.AsyncEvent<T> (maker's framework): an event with a value whose handlers return tasks; Fire
// hands the value to every handler and ends when all their tasks have ended, so a handler that waits long (a popup shown
// until it closes) does not keep the value from the others, nor does one that fails.
using System;
using System.Collections.Generic;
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
            // Every handler gets the value; the first failure is thrown once all have ended.
            var running = new List<Task>();
            foreach (Func<T, Task> handler in handlers.GetInvocationList())
            {
                try
                {
                    running.Add(handler(value));
                }
                catch (Exception e)
                {
                    running.Add(Task.FromException(e));
                }
            }
            await Task.WhenAll(running);
        }
    }
}
