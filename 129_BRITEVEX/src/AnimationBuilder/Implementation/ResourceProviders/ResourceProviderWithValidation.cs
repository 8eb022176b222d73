/*
 * Wraps another IResourceProvider and turns its quiet failures into exceptions: after Dispose
 * every lookup throws, a null single result throws, and a null or empty list throws. Callers
 * therefore get either a usable result or an InvalidOperationException, while Id is forwarded
 * without the disposed check.
 */
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using Monosyne.Components;
using System;
using System.Collections.Generic;

namespace BRITEVEX.AnimationBuilder.Implementation.ResourceProviders
{
    public class ResourceProviderWithValidation : IResourceProvider
    {
        private readonly IResourceProvider _resourceProvider;
        private bool _isDisposed;

        public ResourceProviderWithValidation(IResourceProvider resourceProvider)
        {
            if (resourceProvider == null)
            {
                throw new ArgumentException(string.Format("Parameter '{0}' can't be null.", nameof(resourceProvider)));
            }

            _resourceProvider = resourceProvider;
        }

        public string Id => _resourceProvider.Id;

        public T GetObjectById<T>(string objectId) where T : GameComponent
        {
            if (_isDisposed)
            {
                throw new InvalidOperationException(
                    $"Can't get object with id '{objectId}' and type T in disposed ResourceProviderWithValidation with id '{Id}'");
            }

            var result = _resourceProvider.GetObjectById<T>(objectId);
            if (result == null)
            {
                throw new InvalidOperationException(
                    $"There is no object with id '{objectId}' and type T in resource by id '{Id}'");
            }

            return result;
        }

        public IReadOnlyList<T> GetAllObjectsById<T>(string objectId) where T : GameComponent
        {
            if (_isDisposed)
            {
                throw new InvalidOperationException(
                    $"Can't get all objects with id '{objectId}' and type T in disposed ResourceProviderWithValidation with id '{Id}'");
            }

            var result = _resourceProvider.GetAllObjectsById<T>(objectId);
            // An empty list counts as missing, just like null.
            if (result == null || result.Count == 0)
            {
                throw new InvalidOperationException(
                    $"There is no objects with id '{objectId}' and type T in resource by id '{Id}'");
            }

            return result;
        }

        /// <summary>
        /// Disposes the wrapped provider at most once; the flag is set only after that call
        /// returns, so if the inner Dispose throws, a later Dispose tries again.
        /// </summary>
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
