// Stand-in for the Monosyne engine's touch panel (Monosyne.Input.TouchPanel): the device's screen as touches reach it;
// Up is raised when a finger leaves it, with where it was released and where it was before.
using System;

namespace Monosyne.Input
{
    public class TouchPanel
    {
        public event Action<Touch, Touch> Up;

        /// <summary>A finger touched the screen.</summary>
        public event Action<Touch> Down;

        /// <summary>The system took a touch away (it ends without a release).</summary>
        public event Action<Touch> Cancel;

        public void Press(Touch touch) => Down?.Invoke(touch);

        public void CancelTouch(Touch touch) => Cancel?.Invoke(touch);

        /// <summary>A finger left the screen.</summary>
        public void Release(Touch touch, Touch previous) => Up?.Invoke(touch, previous);
    }
}
