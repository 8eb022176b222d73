// Stand-in for the Monosyne engine's touch panel (Monosyne.Input.TouchPanel): the device's screen as touches reach it;
// Up is raised when a finger leaves it, with where it was released and where it was before.
using System;

namespace Monosyne.Input
{
    public class TouchPanel
    {
        public event Action<Touch, Touch> Up;

        /// <summary>A finger left the screen.</summary>
        public void Release(Touch touch, Touch previous) => Up?.Invoke(touch, previous);
    }
}
