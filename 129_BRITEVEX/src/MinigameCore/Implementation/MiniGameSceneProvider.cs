/*
 * Creates and initializes the scene at a path, adds it as a child of the holder and returns it;
 * ShouldDisposeResource reports true to the providers the container builds.
 */
using Monosyne.Scene.V3;
using ContentSystem.Scenes;
using BRITEVEX.MinigameCore.Contracts;

namespace BRITEVEX.MinigameCore.Implementation
{
    public class MiniGameSceneProvider : IMiniGameSceneProvider
    {
        public ContainerNode GetScene(string path, ContainerNode minigameHolder, SceneFactory sceneFactory)
        {
            var scene = sceneFactory.CreateAndInitialize<ContainerNode>(path);
            minigameHolder.AddChild(scene);
            return scene;
        }

        public bool ShouldDisposeResource => true;
    }
}
