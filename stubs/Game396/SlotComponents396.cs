// Stand-in written from the program's callers: Game396.SlotComponents396 is used here but not held by this program.

namespace Game396
{
    public partial class SlotComponents396
    {
    }
}
