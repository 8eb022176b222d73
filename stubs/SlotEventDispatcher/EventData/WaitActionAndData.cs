// Stand-in written from the program's callers: SlotEventDispatcher.EventData.WaitActionAndData is used here but not held by this program.

namespace SlotEventDispatcher.EventData
{
    public partial class WaitActionAndData
    {
    }
}
