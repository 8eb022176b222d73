// Stand-in for the Monosyne engine's trimmed text helper (Monosyne.Ext, SetTrimmedText): sets a text node's text cut to
// fit its width; nothing is measured here, so the whole text is set.
using Monosyne.Scene.V3;

namespace Monosyne.Ext
{
    public static class TextTrimExtensions
    {
        public static void SetTrimmedText(this AbstractTextRendererNode node, string text)
        {
            node.TextRenderer.Text = text ?? string.Empty;
        }
    }
}
