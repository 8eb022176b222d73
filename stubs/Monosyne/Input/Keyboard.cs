// Stand-in for the Monosyne engine's hardware keyboard (Monosyne.Input.Keyboard): a key going down and coming up
// again reach the game as KeyDown and KeyUp.
using System;

namespace Monosyne.Input
{
    public class Keyboard
    {
        public event Action<KeyEvent> KeyDown;

        public event Action<KeyEvent> KeyUp;

        /// <summary>A key pressed and released on the device's keyboard.</summary>
        public void Press(Keys key)
        {
            KeyDown?.Invoke(new KeyEvent(key));
            KeyUp?.Invoke(new KeyEvent(key));
        }
    }
}
