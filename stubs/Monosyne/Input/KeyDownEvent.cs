// Stand-in for the Monosyne engine's key press event (Monosyne.Input.KeyDownEvent): a key going down on a keyboard, as
// controllers receive it.
using Core.Controllers.Infra.Events;

namespace Monosyne.Input
{
    public class KeyDownEvent : IEvent
    {
        public KeyDownEvent(KeyEvent keyEvent)
        {
            KeyEvent = keyEvent;
        }

        public KeyEvent KeyEvent { get; }
    }

    public class KeyEvent
    {
        public KeyEvent(Keys keyCode)
        {
            KeyCode = keyCode;
        }

        public Keys KeyCode { get; }
    }

    public enum Keys
    {
        None,
        S,
        Space,
        Spacebar = Space,
        Escape
    }
}
