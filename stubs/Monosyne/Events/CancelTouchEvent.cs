// Stand-in for the Monosyne engine's cancelled touch (Monosyne.Events.CancelTouchEvent): a touch that ends without an up
// (taken by another node, or cancelled by the program), at the touch's place.

namespace Monosyne.Events
{
    public class CancelTouchEvent : AbstractTouchEvent
    {
        public CancelTouchEvent() { }

        public CancelTouchEvent(global::Monosyne.Input.Touch touch)
        {
            Position = touch.Location;
        }
    }
}
