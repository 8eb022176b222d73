// Stand-in for the Monosyne engine's render states node (Monosyne.Scene.V3.RenderStatesNode): a container that draws
// its children with its own render states (blending, masks; nothing is drawn here).
namespace Monosyne.Scene.V3
{
    public class RenderStatesNode : ContainerNode
    {
        public RenderStatesNode(Game game) : base(game)
        {
        }

        /// <summary>A render states node drawn at the draw order given.</summary>
        public RenderStatesNode(Game game, int drawOrder) : base(game)
        {
            DrawOrder = drawOrder;
        }

        public Graphics.RenderStates RenderStates { get; } = new Graphics.RenderStates();
    }
}
