// Stand-in for the Monosyne engine's glyph map of a font (Monosyne.Glyph.GlyphMap): a text renderer draws with the
// one of the font its scene bakes in until another is given to it.
namespace Monosyne.Glyph
{
    public class GlyphMap : AbstractGlyphMap
    {
    }
}
