// Stand-in for the reel engine's reference node (ReelsEngine.ReferenceNode): a control the icons it refers to are added to.
using Monosyne.Scene.V3;

namespace ReelsEngine
{
    public class ReferenceNode : ControlNode
    {
        public ReferenceNode(Monosyne.Game game) : base(game)
        {
        }
    }
}
