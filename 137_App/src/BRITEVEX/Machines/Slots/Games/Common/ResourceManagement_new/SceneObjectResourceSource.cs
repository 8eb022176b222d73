// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.SceneObjectResourceSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new
{
    public partial class SceneObjectResourceSource
    {
        public SceneObjectResourceSource() { }
        public SceneObjectResourceSource(global::BRITEVEX.Machines.Resources.MachinesSceneFactory sceneFactory, string resourcePath) { }
    }
}
