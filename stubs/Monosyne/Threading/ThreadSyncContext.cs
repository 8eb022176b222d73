// Stand-in for the Monosyne engine's game-thread synchronization context: work posted to it is queued and
// run when the engine calls Process, once a frame.
using System.Collections.Concurrent;
using System.Threading;

namespace Monosyne.Threading
{
    public class ThreadSyncContext : SynchronizationContext
    {
        private readonly ConcurrentQueue<System.Tuple<SendOrPostCallback, object>> _queue = new ConcurrentQueue<System.Tuple<SendOrPostCallback, object>>();

        public override void Post(SendOrPostCallback d, object state) => _queue.Enqueue(System.Tuple.Create(d, state));

        /// <summary>Runs the work queued before this call.</summary>
        public virtual void Process()
        {
            var count = _queue.Count;
            var previous = Current;
            SetSynchronizationContext(this);
            try
            {
                for (var i = 0; i < count && _queue.TryDequeue(out var item); i++)
                    item.Item1(item.Item2);
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }
    }
}

namespace Monosyne.Threading.Invocations
{
}

namespace Monosyne.Threading
{
    /// <summary>The engine's view of a thread environment.</summary>
    public interface IThreadEnvironment : global::Core.Threading.IThreadEnvironment
    {
    }
}
