// Stand-in for Core.Utils.AsyncEvent (maker's framework): an event whose handlers return tasks; Fire runs them one
// after another, awaiting each.
using System;
using System.Threading.Tasks;

namespace Core.Utils
{
    public class AsyncEvent
    {
        public event Func<Task> Fired;

        public async Task Fire()
        {
            var handlers = Fired;
            if (handlers == null)
                return;
            foreach (Func<Task> handler in handlers.GetInvocationList())
                await handler();
        }
    }
}
