/*
 * Routes object lookups through a fixed mapping to one of several nested resource providers. Each
 * mapping entry is an ObjectPath that names a nested provider and the object id to ask it for.
 * Both lookup methods check for disposal and for a known id, find the provider by id, and forward
 * the translated id. Disposing the composite disposes every nested provider, so it owns them.
 */
namespace BRITEVEX.AnimationBuilder.Implementation.ResourceProviders
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Monosyne.Components;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

    public class ObjectPath
    {
        public readonly string ObjectId;
        public readonly string Id;

        /// <summary>
        /// The first argument is the nested provider id and the second is the object id inside that
        /// provider, which is the order ParseDictionary uses.
        /// </summary>
        public ObjectPath(string id, string objectId)
        {
            Id = id;
            ObjectId = objectId;
        }
    }
    public class MappedCompositeResourceProvider : IResourceProvider
    {
        private IReadOnlyDictionary<string, ObjectPath> _resourceMapping;
        private IReadOnlyCollection<IResourceProvider> _resourceProviders;
        private bool _isDisposed;
       
        /// <summary>
        /// All arguments are checked here, so the lookups can rely on a non-empty provider list and
        /// a non-empty mapping.
        /// </summary>
        public MappedCompositeResourceProvider(string id, IReadOnlyCollection<IResourceProvider> resourceProviders, IReadOnlyDictionary<string, ObjectPath> resourceMapping)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be null or empty", "id"));
            }

            if (resourceProviders == null)
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be null.", "resourceProviders"));
            }

            if (resourceProviders.Count == 0)
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be empty.", "resourceProviders"));
            }
            
            if (resourceMapping == null)
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be null.", "resourceMapping"));
            }

            if (resourceMapping.Count == 0)
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be empty.", "resourceMapping"));
            }

            Id = id;
            _resourceProviders = resourceProviders;
            _resourceMapping = resourceMapping;
        }

        public string Id { get; private set; }

        /// <summary>
        /// Unknown ids and unmatched provider ids throw InvalidOperationException instead of
        /// returning null. Whatever the nested provider returns for the translated id is passed
        /// back unchanged.
        /// </summary>
        public T GetObjectById<T>(string objectId) where T : GameComponent
        {
            if (_isDisposed)
            {
                throw new InvalidOperationException("Can't get object with id '" + objectId +
                    "' in disposed MappedCompositeResourceProvider with id '" + Id+ "'");
            }

            if (!_resourceMapping.ContainsKey(objectId))
            {
                throw new InvalidOperationException(String.Format("There is no object id '{0}' in resourceMapping",
                    objectId));
            }

            // The first provider with a matching Id wins, so when two providers share an id the
            // later one is never used.
            var nestedResourceProvider = _resourceProviders.FirstOrDefault(provider => provider.Id.Equals(_resourceMapping[objectId].Id));

            if (nestedResourceProvider == null)
            {
                throw new InvalidOperationException(String.Format("There is no resource provider with id '{0}'",
                    _resourceMapping[objectId].Id));
            }

            return nestedResourceProvider.GetObjectById<T>(_resourceMapping[objectId].ObjectId);
        }

        public IReadOnlyList<T> GetAllObjectsById<T>(string objectId) where T : GameComponent
        {
            if (_isDisposed)
            {
                throw new InvalidOperationException("Can't get all objects with id '" + objectId +
                    "' in disposed MappedCompositeResourceProvider with id '" + Id + "'");
            }

            if (!_resourceMapping.ContainsKey(objectId))
            {
                throw new InvalidOperationException(String.Format("There is no objects id '{0}' in resourceMapping",
                    objectId));
            }

            var nestedResourceProvider = _resourceProviders.FirstOrDefault(provider => provider.Id.Equals(_resourceMapping[objectId].Id));

            if (nestedResourceProvider == null)
            {
                throw new InvalidOperationException(String.Format("There is no resource provider with id '{0}'",
                    _resourceMapping[objectId].Id));
            }
            return nestedResourceProvider.GetAllObjectsById<T>(_resourceMapping[objectId].ObjectId);
        }

        /// <summary>
        /// The fields are set to null after the nested providers are disposed, and the _isDisposed
        /// guard makes a second call do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                foreach (var resourceProvider in _resourceProviders)
                {
                    resourceProvider.Dispose();
                }
                _resourceMapping = null;
                _resourceProviders = null;
                _isDisposed = true;
            }
        }
    }
}
