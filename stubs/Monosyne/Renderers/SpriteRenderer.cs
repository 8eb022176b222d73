// Stand-in for the Monosyne engine's sprite renderer (Monosyne.Renderers.SpriteRenderer): how a sprite is drawn in its
// node: stretched, and aligned across.
namespace Monosyne.Renderers
{
    public class SpriteRenderer
    {
        public StretchMode StretchMode { get; set; }

        public HAlignment HorizontalAlignment { get; set; }
    }
}
