/*
 * Lends out reusable objects, creating new ones only when none are free. Available and in-use
 * objects are kept in two lists, and one lock guards every change to them. Get moves an object
 * from available to in use, Release moves it back, and GetUsedObjects returns a copy of the in-use
 * list.
 */
namespace BRITEVEX.AnimationPlayer.Implementations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BRITEVEX.AnimationPlayer.Contracts;

    public class Pool<T> : IPool<T>
        where T : class
    {
        private readonly IPoolObjectProvider<T> _poolObjectProvider;
        private readonly List<T> _available;
        private readonly List<T> _inUse;
        private readonly object _locker;

        /// <summary>
        /// A size of zero is allowed, in which case every object is created on first Get. Negative
        /// sizes throw.
        /// </summary>
        public Pool(int initialPoolSize, IPoolObjectProvider<T> poolObjectProvider)
        {
            _poolObjectProvider = poolObjectProvider;

            if (initialPoolSize < 0)
            {
                throw new ArgumentException("Pool size can't be less 0");
            }

            _available = new List<T>(initialPoolSize);
            _inUse = new List<T>(initialPoolSize);

            _locker = new object();

            Populate(initialPoolSize);
        }

        public T Get()
        {
            T result;
            lock (_locker)
            {
                if (_available.Count != 0)
                {
                    // The most recently released object is handed out first.
                    result = _available[_available.Count - 1];
                    _inUse.Add(result);
                    _available.RemoveAt(_available.Count - 1);
                }
                else
                {
                    T poolObject = _poolObjectProvider.Create();
                    _inUse.Add(poolObject);
                    result = poolObject;
                }
            }
            return result;
        }

        public void Release(T poolObject)
        {
            if (poolObject == null)
            {
                throw new ArgumentNullException("Parameter 'poolObject' can't be null.");
            }

            lock (_locker)
            {
                // Objects that are not in use are ignored, so releasing twice or releasing a
                // foreign object does nothing.
                if (!_inUse.Contains(poolObject))
                {
                    return;
                }

                _available.Add(poolObject);
                _inUse.Remove(poolObject);
            }
        }

        public IReadOnlyList<T> GetUsedObjects()
        {
            lock (_locker)
            {
                // A copy is returned, so callers can loop over it while objects are released.
                return _inUse.ToList();
            }
        }

        private void Populate(int initialPoolSize)
        {
            for (var i = 0; i < initialPoolSize; i++)
            {
                _available.Add(_poolObjectProvider.Create());
            }
        }
    }
}
