// Stand-in written from the program's callers: SlotEventDispatcher.SimpleEventWithId is used here but not held by this program.

namespace SlotEventDispatcher
{
    public partial class SimpleEventWithId
    {
        public SimpleEventWithId() { }
        public SimpleEventWithId(string doBeforeClosePopupEventId) { }
        public SimpleEventWithId(string arg0, dynamic id) { }
    }
}
