// Stand-in for the Monosyne engine's glyph map (Monosyne.Glyph.AbstractGlyphMap): the glyphs of a font a text
// renderer draws with, and the font's line height.
namespace Monosyne.Glyph
{
    public abstract class AbstractGlyphMap
    {
        public float LineHeight { get; set; }
    }
}
