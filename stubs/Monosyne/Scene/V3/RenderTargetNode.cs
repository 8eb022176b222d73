// Stand-in for the Monosyne engine's render-target node: a container whose children are drawn into a texture (nothing
// is drawn here).
namespace Monosyne.Scene.V3
{
    public class RenderTargetNode : ContainerNode
    {
        public RenderTargetNode(Game game) : base(game)
        {
        }
    }
}
