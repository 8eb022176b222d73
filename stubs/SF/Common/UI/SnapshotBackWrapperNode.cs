// Stand-in for the framework's snapshot-back wrapper (SF.Common.UI.SnapshotBackWrapperNode): wraps a view in a layer
// (SnapshotBackNode, over the view's other children) that stands for the blurred snapshot of what was shown; views
// added to the wrapper lie on that layer, and unwrapping takes the layer off the view.
using Monosyne.Scene.V3;

namespace SF.Common.UI
{
    public class SnapshotBackWrapperNode
    {
        private readonly ContainerNode _view;

        public SnapshotBackWrapperNode(ContainerNode view)
        {
            _view = view;
            SnapshotBackNode = new ContainerNode(view.Game) { Id = "snapshot_back" };
            _view.AddChild(SnapshotBackNode);
        }

        public ContainerNode SnapshotBackNode { get; }

        public void AddView(AbstractNode view) => SnapshotBackNode.AddChild(view);

        public void RemoveView(AbstractNode view) => SnapshotBackNode.RemoveChild(view);

        public void Unwrap() => _view.RemoveChild(SnapshotBackNode);
    }

    public static class SnapshotBackWrapperExtensions
    {
        public static SnapshotBackWrapperNode WrapWithSnapshotBack(this ContainerNode view) => new SnapshotBackWrapperNode(view);
    }
}
