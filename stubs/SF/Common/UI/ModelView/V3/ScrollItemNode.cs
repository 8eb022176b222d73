// Stand-in for the framework's scroll item (SF.Common.UI.ModelView.V3.ScrollItemNode): a UI control over its scene that
// a table shows as a cell; ItemSize is the size of its scene, Views its scene's views (or those the item sets).
using Monosyne;
using Monosyne.Content;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace SF.Common.UI.ModelView.V3
{
    public abstract class ScrollItemNode : UIControlV3, IScrollItem
    {
        protected ScrollItemNode(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        protected ScrollItemNode(AbstractNode rootNode, IHierarchicContentManager contentManager)
            : this(AsContainer(rootNode), contentManager)
        {
        }

        private System.Collections.Generic.IReadOnlyList<GameComponent> _views;

        /// <summary>The scene's views (its root's children), unless the item has set its own (views added to its scene's).</summary>
        public System.Collections.Generic.IReadOnlyList<GameComponent> Views
        {
            get => _views ?? (System.Collections.Generic.IReadOnlyList<GameComponent>)_sceneObject?.Children ?? new GameComponent[0];
            protected set => _views = value;
        }

        private static ContainerNode AsContainer(AbstractNode node)
        {
            if (node == null || node is ContainerNode container)
                return (ContainerNode)node;
            var holder = new ContainerNode(node.Game) { Id = node.Id, IsPlaceholder = node.IsPlaceholder };
            holder.AddChild(node);
            return holder;
        }

        private Size? _itemSize;

        /// <summary>The size of its scene, unless the item has set a size of its own (a resizable item).</summary>
        public virtual Size ItemSize
        {
            get => _itemSize ?? (_sceneObject == null
                ? new Size()
                : new Size(_sceneObject.BoundingRect.Width, _sceneObject.BoundingRect.Height));
            protected set => _itemSize = value;
        }
    }
}
