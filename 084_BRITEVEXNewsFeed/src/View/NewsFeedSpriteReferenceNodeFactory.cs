/*
 * Builds a SpriteReferenceNode that covers its parent container. Its bounds and sprite size copy
 * the parent's current size, and the sprite is aspect-filled. It is not added to the parent here.
 */
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Loader;

namespace BRITEVEX.NewsFeed.View
{
    public static class NewsFeedSpriteReferenceNodeFactory
    {
        public static SpriteReferenceNode Create(ContainerNode parentContainer)
        {
            var node = new SpriteReferenceNode(parentContainer.Game);
            node.BoundingRect = new Monosyne.Rectangle(parentContainer.BoundingRect.Size());
            node.SpriteRenderer.Size = parentContainer.BoundingRect.Size();
            node.NormalSpriteRenderer.StretchMode = StretchMode.AspectFill;
            return node;
        }
    }
}
