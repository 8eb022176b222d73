// Stand-in for the framework's thread-safe object pool (Core.Utils.ThreadSafeObjectPool<T>): the object pool under a lock.
using System;

namespace Core.Utils
{
    public class ThreadSafeObjectPool<T> : ObjectPool<T>
    {
        private readonly object _lock = new object();

        public ThreadSafeObjectPool(Func<T> factory, int maxSize = int.MaxValue) : base(factory, maxSize)
        {
        }

        public override T TakeOne()
        {
            lock (_lock)
                return base.TakeOne();
        }

        public override void Return(T item)
        {
            lock (_lock)
                base.Return(item);
        }

        public override void Dispose()
        {
            lock (_lock)
                base.Dispose();
        }
    }
}
