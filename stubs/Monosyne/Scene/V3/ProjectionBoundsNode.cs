// Stand-in for the Monosyne engine's projection bounds node (Monosyne.Scene.V3): a scene node marking the area a
// layout is made for (its BoundingRect).
namespace Monosyne.Scene.V3
{
    public class ProjectionBoundsNode : ContainerNode
    {
        public ProjectionBoundsNode(Game game) : base(game)
        {
        }
    }
}
