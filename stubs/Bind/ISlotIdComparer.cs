// Stand-in written from the program's callers: Bind.ISlotIdComparer is used here but not held by this program.

namespace Bind
{
    public partial interface ISlotIdComparer
    {
    }
}
