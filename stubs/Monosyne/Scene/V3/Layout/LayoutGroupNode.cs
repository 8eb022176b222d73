// Stand-in for the Monosyne engine's layout group (Monosyne.Scene.V3.Layout.LayoutGroupNode): a container that lays out
// its children (here: a container; its children keep their places).
namespace Monosyne.Scene.V3.Layout
{
    public class LayoutGroupNode : ContainerNode
    {
        public LayoutGroupNode(Game game) : base(game)
        {
            AbstractLayoutGroup = new Monosyne.Layouts.AbstractLayoutGroup(this);
        }

        /// <summary>The group's layout logic (the sizes it asks for).</summary>
        public Monosyne.Layouts.AbstractLayoutGroup AbstractLayoutGroup { get; }
    }
}
