// Stand-in for the Monosyne engine's linear layout group (Monosyne.Scene.V3.Layout.LinearLayoutGroupNode): a layout
// group that lines its children up (here: a container; its children keep their places).
namespace Monosyne.Scene.V3.Layout
{
    public class LinearLayoutGroupNode : LayoutGroupNode
    {
        public LinearLayoutGroupNode(Game game) : base(game)
        {
            LinearLayoutGroup = new Monosyne.Layouts.LinearLayoutGroup(this);
        }

        /// <summary>The group's linear layout logic (its padding, the sizes it asks for).</summary>
        public Monosyne.Layouts.LinearLayoutGroup LinearLayoutGroup { get; }

        /// <summary>Adds the view as a child that the group lays out (through its layout element).</summary>
        public void AddLayoutElementAsChild<T>(T element) where T : AbstractNode, Monosyne.Layouts.ILayoutElementHolder
        {
            AddChild(element);
        }
    }
}
