// Stand-in written from the program's callers: Root.BoundingRect is used here but not held by this program.

namespace Root
{
    public partial class BoundingRect
    {
    }
}
