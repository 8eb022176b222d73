// Stand-in for the Monosyne engine's glyph (Monosyne.Glyph.Glyph): a character of a glyph map.
namespace Monosyne.Glyph
{
    public struct Glyph
    {
        public Glyph(char character)
        {
            Character = character;
        }

        public char Character { get; }
    }
}
