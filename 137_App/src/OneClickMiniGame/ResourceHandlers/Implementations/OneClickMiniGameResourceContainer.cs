/*
 * Keeps the session's mini-game resource handlers in a dictionary keyed by resource id, so
 * lookups, checks and removal all work by that id.
 */
using System.Collections.Generic;
using OneClickMiniGame.ResourceHandlers.Contracts;

namespace OneClickMiniGame.ResourceHandlers.Implementations
{
    /// <summary>
    /// The session's resource handlers by resource id; a handler added under an id already held replaces it.
    /// </summary>
    public class OneClickMiniGameResourceContainer : IOneClickMiniGameResourceContainer
    {
        private readonly Dictionary<string, IOneClickMiniGameResourceHandler> _handlers = new Dictionary<string, IOneClickMiniGameResourceHandler>();

        public void AddResourceHandler(IOneClickMiniGameResourceHandler handler) => _handlers[handler.ResourceId] = handler;

        public bool HasResourceHandler(string resourceId) => _handlers.ContainsKey(resourceId);

        /// <summary>
        /// Throws KeyNotFoundException for an id not held; HasResourceHandler tells first.
        /// </summary>
        public IOneClickMiniGameResourceHandler GetResourceHandler(string resourceId) => _handlers[resourceId];

        public void RemoveResourceHandler(string resourceId)
        {
            // An id not held is ignored, and since the entry goes after disposal, a second removal
            // disposes nothing.
            if (_handlers.TryGetValue(resourceId, out var handler))
            {
                handler.DisposeResource();
                _handlers.Remove(resourceId);
            }
        }
    }
}
