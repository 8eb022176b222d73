// Stand-in for the Monosyne engine's text block renderer (Monosyne.Renderers.TextBlockRenderer): a text renderer over a
// block of lines, which can fit its text to the block (kept; nothing is drawn here).
namespace Monosyne.Renderers
{
    public class TextBlockRenderer : TextRenderer
    {
        public bool BestFit { get; set; }
    }
}
