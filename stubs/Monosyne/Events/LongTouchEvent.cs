// Stand-in for the Monosyne engine's long touch: a touch held in place long enough to count as a long press; a node that
// acts on it accepts it (it goes no further).
namespace Monosyne.Events
{
    public class LongTouchEvent : AbstractTouchEvent
    {
        public bool Accepted { get; private set; }

        public void Accept()
        {
            Accepted = true;
            Capture();
        }
    }
}
