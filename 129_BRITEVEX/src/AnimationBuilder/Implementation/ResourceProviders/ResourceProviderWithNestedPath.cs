/*
 * Resolves slash-separated paths by walking down scene nodes one segment at a time. The first
 * segment is looked up through the wrapped provider, and each later segment is searched under the
 * node found so far. List lookups and disposal are passed straight to the wrapped provider.
 */
namespace BRITEVEX.AnimationBuilder.Implementation.ResourceProviders
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Monosyne.Components;
    using Monosyne.Scene.V3;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

    public class ResourceProviderWithNestedPath : IResourceProvider
    {
        private readonly IResourceProvider _resourceProvider;
        private bool _isDisposed;

        public string Id { get { return _resourceProvider.Id; } }

        public ResourceProviderWithNestedPath(IResourceProvider resourceProvider)
        {
            if (resourceProvider == null)
            {
                throw new ArgumentException(String.Format("Parameter '{0}' can't be null.", "resourceProvider"));
            }
            _resourceProvider = resourceProvider;
        }

        /// <summary>
        /// For "panel/button/label", "panel" comes from the wrapped provider, then "button" is
        /// searched under it, then "label" under that. A path with no slash behaves like a plain
        /// lookup.
        /// </summary>
        public T GetObjectById<T>(string objectPath) where T : GameComponent
        {
            var objectId = objectPath.Split('/').ToList();

            AbstractNode searchedComponent = _resourceProvider.GetObjectById<AbstractNode>(objectId[0]);

            objectId.RemoveAt(0);
            foreach (var id in objectId)
            {
                searchedComponent = searchedComponent.BfSearch<AbstractNode>(id);
                if (searchedComponent == null)
                {
                    // Only segments after the first are checked here. The message names both the
                    // missing segment and the full path.
                    throw new InvalidOperationException("Can't find object '" + id + "' in path '" + objectPath + "'");
                }
            }

            // The final node is cast with "as", so a node that is not a T yields null rather than
            // an exception.
            return searchedComponent as T;
        }

        /// <summary>
        /// The id is forwarded unchanged; slashes get no special treatment here.
        /// </summary>
        public IReadOnlyList<T> GetAllObjectsById<T>(string objectId) where T : GameComponent
        {
            return _resourceProvider.GetAllObjectsById<T>(objectId);
        }

        public void Dispose()
        {
            if (!_isDisposed)
            {
                _resourceProvider.Dispose();
                _isDisposed = true;
            }
        }
    }
}
