// Stand-in written from the program's callers: Scene.FindAllById is used here but not held by this program.

namespace Scene
{
    public partial class FindAllById<T>
    {
    }
}
