// Stand-in for the Monosyne engine's sprite renderer (Monosyne.Renderers.SpriteRenderer): the size a sprite is drawn at,
// how it is stretched to it, aligned across and its sheet (kept; nothing is drawn here).
namespace Monosyne.Renderers
{
    public class SpriteRenderer
    {
        public Size Size { get; set; }

        public StretchMode StretchMode { get; set; }

        public HAlignment HorizontalAlignment { get; set; }

        /// <summary>The sprite sheet drawn (kept as given).</summary>
        public Monosyne.Sprite.SpriteFrameSheet SpriteFrameSheet { get; set; }
    }
}
