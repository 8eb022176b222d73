// Stand-in for the framework's resizable scroll item (SF.Common.UI.ModelView.ScrollItemResizableNode): a scroll item
// (a table cell over its scene) whose size may change with its content.
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI.ModelView.V3;

namespace SF.Common.UI.ModelView
{
    public abstract class ScrollItemResizableNode : ScrollItemNode
    {
        protected ScrollItemResizableNode(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        protected ScrollItemResizableNode(AbstractNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        /// <summary>Raised when the item's size changes (the table lays its cells out again).</summary>
        public event System.Action<object, Monosyne.Size> SizeChanged;

        /// <summary>The item's size now.</summary>
        public Monosyne.Size CurrentSize { get; private set; }

        /// <summary>Whether the item's scene has been initialized.</summary>
        protected bool IsSceneInitialized => _sceneObject != null && _sceneObject.IsInitialized;

        public void OnSizeChanged(object item, Monosyne.Size size)
        {
            CurrentSize = size;
            SizeChanged?.Invoke(item, size);
        }
    }
}
