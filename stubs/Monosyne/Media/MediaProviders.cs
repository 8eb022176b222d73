// Stand-in for the Monosyne engine's media providers (Game.MediaProviders): the providers of the game's media by their
// contract; the resource provider (IResourceProvider) is there from the start, others are added.
using System;
using System.Collections.Generic;

namespace Monosyne.Media
{
    public class MediaProviders
    {
        private readonly Dictionary<Type, object> _providers = new Dictionary<Type, object>
        {
            { typeof(IResourceProvider), new ResourceProvider() }
        };

        public void AddProvider<T>(T provider) where T : class => _providers[typeof(T)] = provider;

        /// <summary>The provider of the contract given (null when none is there).</summary>
        public T GetProvider<T>() where T : class => _providers.TryGetValue(typeof(T), out var provider) ? (T)provider : null;
    }
}
