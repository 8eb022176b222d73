// Stand-in for the Monosyne engine's soft keyboard event (Monosyne.Input.SoftInputEvent): the on-screen keyboard opened,
// closed or asked to hide, delivered through an editor's EventOccured.
using Monosyne.Events;

namespace Monosyne.Input
{
    public class SoftInputEvent : Event
    {
        public SoftInputEvent(SoftInputState state)
        {
            State = state;
        }

        public SoftInputState State { get; }
    }
}
