// Stand-in for the Monosyne engine's linear layout group (Monosyne.Scene.V3.Layout.LinearLayoutGroupNode): a layout
// group that lines its children up (here: a container; its children keep their places).
namespace Monosyne.Scene.V3.Layout
{
    public class LinearLayoutGroupNode : LayoutGroupNode
    {
        public LinearLayoutGroupNode(Game game) : base(game)
        {
        }
    }
}
