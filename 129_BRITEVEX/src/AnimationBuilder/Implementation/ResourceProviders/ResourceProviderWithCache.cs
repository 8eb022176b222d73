/*
 * Wraps another resource provider and remembers the result of each lookup by object id. Single and
 * list lookups each have their own dictionary, and one lock guards both. The wrapped provider is
 * asked at most once per id for each kind of lookup, and Dispose clears both caches and disposes
 * the wrapped provider.
 */
namespace BRITEVEX.AnimationBuilder.Implementation.ResourceProviders
{
    using System;
    using System.Collections.Generic;
    using Monosyne.Components;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

    public class ResourceProviderWithCache : IResourceProvider
    {
        /// <summary>
        /// Entries are keyed by id only, not by the requested type, so a second call with the same
        /// id and a different T reuses the first result.
        /// </summary>
        private readonly IDictionary<string, GameComponent> _objectCache;
        private readonly IDictionary<string, IReadOnlyList<GameComponent>> _allObjectCache;

        private readonly IResourceProvider _resourceProvider;
        /// <summary>
        /// One lock serves both caches. The wrapped provider is called while the lock is held, so
        /// concurrent first lookups wait for each other.
        /// </summary>
        private readonly object _objectCacheLock;
        private bool _isDisposed;

        public ResourceProviderWithCache(IResourceProvider resourceProvider)
        {
            if (resourceProvider == null)
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be null.", "resourceProvider"));
            }
            _resourceProvider = resourceProvider;
            _objectCache = new Dictionary<string, GameComponent>();
            _allObjectCache = new Dictionary<string, IReadOnlyList<GameComponent>>();
            _objectCacheLock = new object();
        }

        public string Id { get { return _resourceProvider.Id; } }

        public T GetObjectById<T>(string objectId) where T : GameComponent
        {
            if (_isDisposed)
            {
                throw new InvalidOperationException("Can't get object with id '" + objectId + "' in disposed ResourceProviderWithCache with id '" + Id+ "'");
            }

            lock (_objectCacheLock)
            {
                GameComponent _;
                if (!_objectCache.TryGetValue(objectId, out _))
                {
                    // A null result is cached too, so a missing id is not looked up again. Later
                    // calls return null for it.
                    _objectCache.Add(objectId, _resourceProvider.GetObjectById<T>(objectId));
                }
                // If the cached object was fetched as another type that T does not fit, this cast
                // throws InvalidCastException.
                return (T)_objectCache[objectId];
            }
        }

        public IReadOnlyList<T> GetAllObjectsById<T>(string objectId) where T : GameComponent
        {
            if (_isDisposed)
            {
                throw new InvalidOperationException("Can't get all objects with id '" + objectId +
                    "' in disposed ResourceProviderWithCache with id '" + Id + "'");
            }

            lock (_objectCacheLock)
            {
                IReadOnlyList<GameComponent> _;
                // This cache is read and filled while holding the lock.
                if (!_allObjectCache.TryGetValue(objectId, out _))
                {
                    _allObjectCache.Add(objectId, _resourceProvider.GetAllObjectsById<T>(objectId));
                }
                // A list cached for another T is returned only if it can be viewed as
                // IReadOnlyList<T>; otherwise the "as" gives null.
                return _allObjectCache[objectId] as IReadOnlyList<T>;
            }
        }

        public void Dispose()
        {
            if (!_isDisposed)
            {
                _objectCache.Clear();
                _allObjectCache.Clear();
                _resourceProvider.Dispose();
                _isDisposed = true;
            }
        }
    }
}
