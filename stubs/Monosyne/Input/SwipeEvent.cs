// Stand-in for the Monosyne engine's swipe as the callers naming Monosyne.Input see it: the swipe of
// Monosyne.Events.SwipeEvent (the stand-in), under this namespace. A swipe the engine raises is of this type, so the
// callers of either name see it.
namespace Monosyne.Input
{
    public class SwipeEvent : Monosyne.Events.SwipeEvent
    {
        public SwipeEvent(SwipeDirection direction) : base(direction)
        {
        }
    }
}
