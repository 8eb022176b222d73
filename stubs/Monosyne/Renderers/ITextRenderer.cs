// Stand-in for the Monosyne engine's text renderer (Monosyne.Renderers.ITextRenderer): what a text node draws; it
// keeps the text set on it.
namespace Monosyne.Renderers
{
    public interface ITextRenderer
    {
        string Text { get; set; }
    }

    public class TextRenderer : ITextRenderer
    {
        public string Text { get; set; } = string.Empty;
    }
}
