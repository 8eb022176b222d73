// Stand-in for the Monosyne engine's table scrolling to an offset (Monosyne.Scene.V3.Widgets.ScrollToBehaviour): it
// tells when a scroll is finished (at once here: a table's ScrollTo jumps).
using System;

namespace Monosyne.Scene.V3.Widgets
{
    public class ScrollToBehaviour
    {
        public event Action ScrollFinished;

        internal void Finish() => ScrollFinished?.Invoke();
    }
}
