// Stand-in for the Monosyne engine's screen alignment node: a container that keeps its children aligned to a side of
// the screen.
namespace Monosyne.Scene.V3
{
    public class ScreenAlignmentNode : ContainerNode
    {
        public ScreenAlignmentNode(Game game) : base(game)
        {
        }
    }
}
