// Stand-in for the Monosyne engine's sprite renderer (Monosyne.Renderers.SpriteRenderer): the size a sprite is drawn at,
// how it is stretched to it and aligned across (kept; nothing is drawn here).
namespace Monosyne.Renderers
{
    public class SpriteRenderer
    {
        public Size Size { get; set; }

        public StretchMode StretchMode { get; set; }

        public HAlignment HorizontalAlignment { get; set; }
    }
}
