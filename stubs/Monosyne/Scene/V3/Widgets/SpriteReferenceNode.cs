// Stand-in for the Monosyne engine's sprite reference (Monosyne.Scene.V3.Widgets.SpriteReferenceNode): what draws a
// sprite sheet; it keeps the sheet it was given (none until then; nothing is drawn here).
namespace Monosyne.Scene.V3.Widgets
{
    public class SpriteReferenceNode
    {
        public object SpriteFrameSheetReference { get; set; }

        /// <summary>How the sprite is drawn in its normal state.</summary>
        public Monosyne.Renderers.SpriteRenderer NormalSpriteRenderer { get; } = new Monosyne.Renderers.SpriteRenderer();
    }
}
