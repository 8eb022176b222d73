// Stand-in written from the program's callers: Monosyne.Events.CancelTouchEvent is used here but not held by this program.

namespace Monosyne.Events
{
    public partial class CancelTouchEvent
    {
        public CancelTouchEvent() { }
        public CancelTouchEvent(global::Monosyne.Input.Touch arg0) { }
    }
}
