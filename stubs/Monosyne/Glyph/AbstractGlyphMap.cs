// Stand-in for the Monosyne engine's glyph map (Monosyne.Glyph.AbstractGlyphMap): the glyphs of a font a text
// renderer draws with, and the font's line height.
namespace Monosyne.Glyph
{
    public abstract class AbstractGlyphMap
    {
        public float LineHeight { get; set; }

        /// <summary>
        /// Fills glyphs with the text's characters' glyphs and gives how many it has; the map has a glyph for every
        /// character that is not a control character.
        /// </summary>
        public int GetGlyphs(string text, Glyph[] glyphs)
        {
            var count = 0;
            foreach (var c in text ?? string.Empty)
            {
                if (char.IsControl(c) || count >= glyphs.Length)
                    break;
                glyphs[count++] = new Glyph(c);
            }
            return count;
        }
    }
}
