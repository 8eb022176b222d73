// Stand-in for the Monosyne engine's nine-patch image (Monosyne.Scene.V3.Widgets.NinePatchNode): an image stretched to
// a size, kept by its renderer (nothing is drawn here).
namespace Monosyne.Scene.V3.Widgets
{
    public class NinePatchNode : ControlNode
    {
        public NinePatchNode(Game game) : base(game)
        {
        }

        public NinePatchRenderer NinePatchRenderer { get; } = new NinePatchRenderer();

        /// <summary>The size it is drawn at, as a sprite's (125/Wolf3Map's clan list background is resized through it).</summary>
        public Monosyne.Renderers.SpriteRenderer SpriteRenderer { get; } = new Monosyne.Renderers.SpriteRenderer();
    }
}
