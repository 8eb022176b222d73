// Stand-in written from the program's callers: Monosyne.Events.SwipeEvent is used here but not held by this program.

namespace Monosyne.Events
{
    public partial class SwipeEvent
    {
        public virtual global::Monosyne.Input.SwipeDirection Direction { get; set; }
    }
}
