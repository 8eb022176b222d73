// Stand-in for the framework's horizontal scroll-to behaviour (SF.Common.UI.Behaviors.HorizontalScrollToBehavior): a
// scroll to an offset played on the frames of the pulse it is given.
using Monosyne;
using Monosyne.Scene.V3.Widgets;

namespace SF.Common.UI.Behaviors
{
    public class HorizontalScrollToBehavior : InterpolateScrollToBehavior
    {
        public HorizontalScrollToBehavior(IFramePulse framePulse)
        {
            FramePulse = framePulse;
        }

        public IFramePulse FramePulse { get; }
    }
}
