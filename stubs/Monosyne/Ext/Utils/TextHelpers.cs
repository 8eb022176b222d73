// Stand-in for the Monosyne engine's text helper: sets the text of a text node, or of the first text node below
// the given node; the visual text of a text node is the text it shows, and a value is put in its place holder.
using System.Linq;
using Monosyne.Scene.V3;

namespace Monosyne.Ext.Utils
{
    public static class TextHelpers
    {
        public static void ChangeText(this AbstractNode node, string text)
        {
            var textNode = node as AbstractTextRendererNode ?? node?.FindByType<BitmapTextNode>().FirstOrDefault();
            if (textNode != null)
                textNode.TextRenderer.Text = text;
        }

        /// <summary>Sets the text of each of the nodes (a scene's several text nodes of one id).</summary>
        public static void ChangeText(this System.Collections.Generic.IEnumerable<AbstractNode> nodes, string text)
        {
            foreach (var node in nodes)
                ChangeText(node, text);
        }

        /// <summary>Shows the number.</summary>
        public static void ChangeText(this AbstractNode node, int number) => ChangeText(node, number.ToString());

        /// <summary>Shows the values in the format's place holders ("{0}x").</summary>
        public static void ChangeText(this AbstractNode node, string format, params object[] args) => ChangeText(node, string.Format(format, args));

        /// <summary>Each of the nodes shows the number.</summary>
        public static void ChangeText(this System.Collections.Generic.IEnumerable<AbstractNode> nodes, int number) => ChangeText(nodes, number.ToString());

        /// <summary>Each of the nodes shows the value.</summary>
        public static void ChangeText(this System.Collections.Generic.IEnumerable<AbstractNode> nodes, double value) =>
            ChangeText(nodes, value.ToString(System.Globalization.CultureInfo.InvariantCulture));

        /// <summary>The i-th node shows the i-th value, after the prefix ("X" shows "X3").</summary>
        public static void ChangeText(this System.Collections.Generic.IEnumerable<AbstractNode> nodes, System.Collections.Generic.IReadOnlyList<int> values, string prefix = "")
        {
            var i = 0;
            foreach (var node in nodes)
            {
                if (i >= values.Count)
                    break;
                ChangeText(node, prefix + values[i++]);
            }
        }

        /// <summary>The same for the long values a mini game's response gives.</summary>
        public static void ChangeText(this System.Collections.Generic.IEnumerable<AbstractNode> nodes, System.Collections.Generic.IReadOnlyList<long> values, string prefix = "")
        {
            var i = 0;
            foreach (var node in nodes)
            {
                if (i >= values.Count)
                    break;
                ChangeText(node, prefix + values[i++]);
            }
        }

        /// <summary>Sets the node's text to the number.</summary>
        public static void ChangeText(this AbstractNode node, double value)
        {
            ChangeText(node, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static string GetVisualText(this AbstractTextRendererNode node) => node?.TextRenderer.Text ?? string.Empty;

        /// <summary>The text the text node shows.</summary>
        public static string GetText(this AbstractTextRendererNode node) => node.GetVisualText();

        /// <summary>The text node's text with the value in its place holder ({0}); the value alone when the text has none.</summary>
        public static string GetFormattedText(this AbstractTextRendererNode node, string value)
        {
            var format = node.GetVisualText();
            return format.Contains("{0}") ? string.Format(format, value) : value;
        }
    }
}
