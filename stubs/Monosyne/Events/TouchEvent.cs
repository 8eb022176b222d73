// Stand-in for the Monosyne engine's touch event (Monosyne.Events.TouchEvent): the touch that lands on a widget,
// as the engine delivers it before the up of a press.
namespace Monosyne.Events
{
    public class TouchEvent : AbstractTouchEvent
    {
    }
}
