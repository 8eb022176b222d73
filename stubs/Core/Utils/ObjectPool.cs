// Stand-in for the framework's object pool (Core.Utils.ObjectPool<T>): TakeOne gives back a returned object or makes a
// new one; Return keeps up to the pool's size for reuse; Dispose disposes what it keeps.
using System;
using System.Collections.Generic;

namespace Core.Utils
{
    public class ObjectPool<T> : IDisposable
    {
        private readonly Func<T> _factory;
        private readonly int _maxSize;
        private readonly Stack<T> _free = new Stack<T>();

        public ObjectPool(Func<T> factory, int maxSize = int.MaxValue)
        {
            _factory = factory;
            _maxSize = maxSize;
        }

        public virtual T TakeOne() => _free.Count > 0 ? _free.Pop() : _factory();

        public virtual void Return(T item)
        {
            if (_free.Count < _maxSize)
                _free.Push(item);
            else
                (item as IDisposable)?.Dispose();
        }

        public virtual void Dispose()
        {
            while (_free.Count > 0)
                (_free.Pop() as IDisposable)?.Dispose();
        }
    }
}
