// Stand-in for Core.Utils.AsyncEvent<T> (maker's framework): an event with a value whose handlers return tasks; Fire
// runs them one after another, awaiting each.
using System;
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
            foreach (Func<T, Task> handler in handlers.GetInvocationList())
                await handler(value);
        }
    }
}
