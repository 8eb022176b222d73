// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.SceneObjectResourceSource is used here but not held by this program.
// A scene object a feature loads by its path, through the machine's scene factory.
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new
{
    public class SceneObjectResourceSource
    {
        private readonly global::BRITEVEX.Machines.Resources.MachinesSceneFactory _sceneFactory;

        public SceneObjectResourceSource(global::BRITEVEX.Machines.Resources.MachinesSceneFactory sceneFactory, string resourcePath)
        {
            _sceneFactory = sceneFactory;
            ScenePath = resourcePath;
        }

        /// <summary>The scene object's path (what features look their references up by).</summary>
        public string ScenePath { get; }

        /// <summary>A new instance of the scene object, initialized.</summary>
        public AbstractNode CreateInstance() => _sceneFactory.CreateAndInitialize<AbstractNode>(ScenePath);
    }
}
