// Stand-in for the Monosyne engine's bouncing scroll behaviour (Monosyne.Scene.V3.Widgets.BounceableScrollBehavior):
// how a dragged scroll area moves and bounces at its ends (the player's drags are not played here; Resistance is kept).
namespace Monosyne.Scene.V3.Widgets
{
    public class BounceableScrollBehavior : Monosyne.Scene.ScrollBehavior
    {
        public BounceableScrollBehavior(IFramePulse framePulse)
        {
            FramePulse = framePulse;
        }

        public IFramePulse FramePulse { get; }

        public float Resistance { get; set; }
    }
}
