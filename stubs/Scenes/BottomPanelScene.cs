// Stand-in written from the program's callers: Scenes.BottomPanelScene is used here but not held by this program.

namespace Scenes
{
    public partial class BottomPanelScene
    {
        public static T BfSearch<T>(string arg0) => default;
    }
}
