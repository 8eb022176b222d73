// Stand-in for the Monosyne engine's text helper: sets the text of a text node, or of the first text node below
// the given node.
using System.Linq;
using Monosyne.Scene.V3;

namespace Monosyne.Ext.Utils
{
    public static class TextHelpers
    {
        public static void ChangeText(AbstractNode node, string text)
        {
            var textNode = node as BitmapTextNode ?? node?.FindByType<BitmapTextNode>().FirstOrDefault();
            if (textNode != null)
                textNode.Text = text;
        }
    }
}
