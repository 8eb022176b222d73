// Stand-in for the Monosyne engine's mouse wheel event (Monosyne.Events.WheelEvent, where 125/Dashes finds it; the other callers import Monosyne.Events too): a wheel turn at a touch's location.
using Monosyne.Events;
using Monosyne.Input;

namespace Monosyne.Events
{
    public class WheelEvent : Event
    {
        public WheelEvent(Touch touch, float delta)
        {
            Touch = touch;
            Delta = delta;
        }

        public Touch Touch { get; }

        public float Delta { get; }
    }
}
