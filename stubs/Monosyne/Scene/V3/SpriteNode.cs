// Stand-in for the Monosyne engine's sprite node: a control that draws an image (nothing is drawn here).
namespace Monosyne.Scene.V3
{
    public class SpriteNode : ControlNode
    {
        public SpriteNode(Game game) : base(game)
        {
        }

        /// <summary>The node made with the content manager its sprites come from.</summary>
        public SpriteNode(Game game, Monosyne.Content.IHierarchicContentManager contentManager) : this(game)
        {
        }

        /// <summary>The renderer of the node's normal state (it keeps the sheet it is given).</summary>
        public Monosyne.Renderers.SpriteRenderer NormalSpriteRenderer { get; } = new Monosyne.Renderers.SpriteRenderer();

        /// <summary>The renderer it draws with (its normal state's).</summary>
        public Monosyne.Renderers.SpriteRenderer SpriteRenderer => NormalSpriteRenderer;
    }
}
