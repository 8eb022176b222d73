// Stand-in for the Monosyne engine's mask node (Monosyne.Scene.V3.MultiMaskTextureNode): its children are drawn through
// its texture mask (nothing is drawn here).
using Monosyne.Content;
using Monosyne.Graphics.Effects;

namespace Monosyne.Scene.V3
{
    public class MultiMaskTextureNode : ContainerNode
    {
        public MultiMaskTextureNode(Game game, IHierarchicContentManager contentManager) : base(game)
        {
        }

        /// <summary>The mask node with the content manager of a view (its textures come from there).</summary>
        public MultiMaskTextureNode(Game game, IContentManager contentManager) : base(game)
        {
        }

        public MaskModel MaskModel { get; } = new MaskModel();

        public MultiMaskModel MultiMaskModel { get; } = new MultiMaskModel();
    }
}
