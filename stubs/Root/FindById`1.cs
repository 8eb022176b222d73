// Stand-in written from the program's callers: Root.FindById is used here but not held by this program.

namespace Root
{
    public partial class FindById<T>
    {
    }
}
