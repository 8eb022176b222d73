// Stand-in for the Monosyne engine's sprite renderer (Monosyne.Renderers.SpriteRenderer): the size a sprite is drawn at,
// how it is stretched to it, aligned across and its sheet (kept; nothing is drawn here).
namespace Monosyne.Renderers
{
    public class SpriteRenderer
    {
        /// <summary>A field, as the engine's: callers size it in place (Rectangle.ToSize(ref rect, ref renderer.Size)).</summary>
        public Size Size;

        public StretchMode StretchMode { get; set; }

        public HAlignment HorizontalAlignment { get; set; }

        /// <summary>The sprite sheet drawn (kept as given).</summary>
        public Monosyne.Sprite.SpriteFrameSheet SpriteFrameSheet { get; set; }
    }
}
