/*
 * Tries each wrapped scene factory in constructor order and returns the first non-null component.
 * An exception from a factory is swallowed and treated like a null result, and null is returned
 * when no factory succeeds.
 */
using System;
using ArtEngine.Core.ArtEngine.Contract;
using Monosyne.Components;

namespace ArtEngine.Core.ArtEngine.Implementation
{
    public class MultiSceneFactory : IArtEngineSceneFactory
    {
        /// <summary>
        /// With an empty array, CreateAndInitialize returns null right away.
        /// </summary>
        readonly IArtEngineSceneFactory[] _sceneFactoryList;

        public MultiSceneFactory(params IArtEngineSceneFactory[] sceneFactoryList)
        {
            _sceneFactoryList = sceneFactoryList;
        }

        public T CreateAndInitialize<T>(string path) where T : GameComponent
        {
            foreach (var item in _sceneFactoryList)
            {
                T createAndInitialize = null;
                try
                {
                    createAndInitialize = item.CreateAndInitialize<T>(path);
                }
                catch (Exception)
                {
                }

                if (createAndInitialize != null)
                {
                    return createAndInitialize;
                }
            }

            return null;
        }
    }
}
