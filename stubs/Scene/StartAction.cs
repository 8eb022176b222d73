// Stand-in written from the program's callers: Scene.StartAction is used here but not held by this program.

namespace Scene
{
    public partial class StartAction
    {
    }
}
