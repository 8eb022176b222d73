// Stand-in written from the program's callers: Monosyne.Events.LongTouchEvent is used here but not held by this program.

namespace Monosyne.Events
{
    public partial class LongTouchEvent
    {
        public virtual void Accept() { }
        public virtual global::Monosyne.Input.Touch Touch { get; set; }
    }
}
