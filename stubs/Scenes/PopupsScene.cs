// Stand-in written from the program's callers: Scenes.PopupsScene is used here but not held by this program.

namespace Scenes
{
    public partial class PopupsScene
    {
        public static void AddChild(global::Monosyne.Scene.V3.RenderStatesNode arg0) { }
    }
}
