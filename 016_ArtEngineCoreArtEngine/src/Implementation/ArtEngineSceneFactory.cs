/*
 * Implements IArtEngineSceneFactory by passing each CreateAndInitialize call, with its path and
 * type, straight to the SceneFactory given at construction.
 */
using ArtEngine.Core.ArtEngine.Contract;
using ContentSystem.Scenes;
using Monosyne.Components;

namespace ArtEngine.Core.ArtEngine.Implementation
{
    public class ArtEngineSceneFactory : IArtEngineSceneFactory
    {
        readonly SceneFactory _sceneFactory;

        public ArtEngineSceneFactory(SceneFactory sceneFactory)
        {
            _sceneFactory = sceneFactory;
        }

        public T CreateAndInitialize<T>(string path) where T : GameComponent
        {
            return _sceneFactory.CreateAndInitialize<T>(path);
        }
    }
}
