// Stand-in for the Monosyne engine's text cursor of an editor (Monosyne.Input.TextCursor): where it stands in the text.
namespace Monosyne.Input
{
    public class TextCursor
    {
        public int CursorPosition { get; set; }
    }
}
