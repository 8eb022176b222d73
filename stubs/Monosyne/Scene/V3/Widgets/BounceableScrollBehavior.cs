// Stand-in for the Monosyne engine's scrolling that bounces back at the content's ends
// (Monosyne.Scene.V3.Widgets.BounceableScrollBehavior), driven by the frame pulse (there is no scrolling here).
namespace Monosyne.Scene.V3.Widgets
{
    public class BounceableScrollBehavior : IScrollBehaviour
    {
        public BounceableScrollBehavior(IFramePulse framePulse)
        {
            FramePulse = framePulse;
        }

        public IFramePulse FramePulse { get; }
    }
}
