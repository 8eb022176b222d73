// Stand-in for the Monosyne engine's layout group logic (Monosyne.Layouts.AbstractLayoutGroup): the sizes the group
// asks for, those of its node's bounds (the group lays its children out in them; nothing is laid out here).
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3;

namespace Monosyne.Layouts
{
    public class AbstractLayoutGroup
    {
        private readonly AbstractNode _node;

        public AbstractLayoutGroup(AbstractNode node)
        {
            _node = node;
        }

        public void GetElementInfo(out ElementInfo info)
        {
            var bounds = _node.BoundingRect;
            info = new ElementInfo(new AxisInfo(bounds.Width), new AxisInfo(bounds.Height));
        }
    }
}
