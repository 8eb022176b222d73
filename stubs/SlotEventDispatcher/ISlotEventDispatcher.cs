// Stand-in written from the program's callers: SlotEventDispatcher.ISlotEventDispatcher is used here but not held by this program.

namespace SlotEventDispatcher
{
    public partial interface ISlotEventDispatcher
    {
    }
}
