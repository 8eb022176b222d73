// Stand-in for the Monosyne engine's render states of a node (Monosyne.Graphics.RenderStates): the effect its children
// are drawn with and how they mix with what lies under them.
namespace Monosyne.Graphics
{
    public class RenderStates
    {
        public Effects.Effect Effect { get; set; }

        public BlendState BlendState { get; set; }
    }
}
