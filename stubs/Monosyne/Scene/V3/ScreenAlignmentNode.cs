// Stand-in for the Monosyne engine's screen alignment node: a container that keeps its children aligned to an edge of
// the screen (the stand-in screen does not move, so it holds them as a container does).
namespace Monosyne.Scene.V3
{
    public class ScreenAlignmentNode : ContainerNode
    {
        public ScreenAlignmentNode(Game game) : base(game)
        {
        }
    }
}
