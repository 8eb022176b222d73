// Stand-in for the Monosyne engine's rasterizer node (Monosyne.Scene.V3.RasterizerNode): a container drawn into one
// picture (nothing is drawn here); its children are kept as any container's.
namespace Monosyne.Scene.V3
{
    public class RasterizerNode : ContainerNode
    {
        /// <summary>Whether the node keeps touches from the nodes under it.</summary>
        public bool BlockEvents { get; set; }

        public RasterizerNode(Game game) : base(game)
        {
        }

        public RasterizerNode(Game game, int drawOrder) : base(game)
        {
            DrawOrder = drawOrder;
        }

        /// <summary>How the node clips its children.</summary>
        public RasterizerModel RasterizerModel { get; } = new RasterizerModel();
    }
}
