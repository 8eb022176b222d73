// Stand-in for the Monosyne engine's multi-mask effect (Monosyne.Graphics.Effects.MultiMask): children drawn through
// the masks of the mask nodes above them (nothing is drawn here).
namespace Monosyne.Graphics.Effects
{
    public class MultiMask : Effect
    {
        public MultiMask(RenderSupport renderSupport)
        {
        }
    }
}
