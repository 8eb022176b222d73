// Stand-in written from the program's callers: Scene.BfSearch is used here but not held by this program.

namespace Scene
{
    public partial class BfSearch<T>
    {
    }
}
