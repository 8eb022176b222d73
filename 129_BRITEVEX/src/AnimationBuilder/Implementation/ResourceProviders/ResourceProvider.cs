/*
 * Looks up game components inside one scene node by id. The id "root" returns the node itself, and
 * any other id is searched with BfSearch or FindAllById on that node. Whether Dispose also
 * disposes the node is set at construction.
 */
namespace BRITEVEX.AnimationBuilder.Implementation.ResourceProviders
{
    using System;
    using System.Collections.Generic;
    using Monosyne.Components;
    using Monosyne.Scene.V3;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

    public class ResourceProvider : IResourceProvider
    {
        /// <summary>
        /// This special id is matched only by GetObjectById; GetAllObjectsById passes it to
        /// FindAllById like any other id.
        /// </summary>
        private const string RootObjectId = "root";
        private readonly bool _shouldDispose;

        private AbstractNode _resource;
        private bool _isDisposed;

        /// <summary>
        /// Pass false for shouldDispose when something else owns the node; Dispose will then leave
        /// the node alive and the field set.
        /// </summary>
        public ResourceProvider(string id, AbstractNode resource, bool shouldDispose = true)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be null or empty.", "id"));
            }

            if (resource == null)
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be null.", "resource"));
            }
      
            Id = id;
            _resource = resource;
            _shouldDispose = shouldDispose;
        }

        public string Id { get; private set; }

        public T GetObjectById<T>(string objectId) where T : GameComponent
        {
            if (_isDisposed)
            {
                throw new InvalidOperationException("Can't get object with id '" + objectId + "' in disposed ResourceProvider with id '" + Id+ "'");
            }
            if (RootObjectId == objectId)
            {
                // The "as" cast gives null when the root node is not a T, rather than throwing.
                return _resource as T;
            }
            return _resource.BfSearch<T>(objectId);
        }

        public IReadOnlyList<T> GetAllObjectsById<T>(string objectId) where T : GameComponent
        {
            if (_isDisposed)
            {
                throw new InvalidOperationException("Can't get all objects with id '" + objectId +
                    "' in disposed ResourceProvider with id '" + Id + "'");
            }
            return _resource.FindAllById<T>(objectId);
        }

        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_shouldDispose)
                {
                    _resource.Dispose();
                    _resource = null;
                }
                _isDisposed = true;
            }
        }
    }
}
