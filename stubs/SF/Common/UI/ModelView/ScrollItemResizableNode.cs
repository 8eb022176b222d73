// Stand-in for the framework's resizable scroll item (SF.Common.UI.ModelView.ScrollItemResizableNode): a table cell whose
// size changes while it is shown; it tells the table its new size (SizeChanged) so the table lays its cells out again.
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI.ModelView.V3;

namespace SF.Common.UI.ModelView
{
    public abstract class ScrollItemResizableNode : ScrollItemNode
    {
        protected ScrollItemResizableNode(AbstractNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public event Action<ScrollItemResizableNode, Size> SizeChanged;

        protected void OnSizeChanged(ScrollItemResizableNode item, Size size)
        {
            SizeChanged?.Invoke(item, size);
        }
    }
}
