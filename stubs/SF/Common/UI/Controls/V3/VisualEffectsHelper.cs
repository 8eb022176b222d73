// Stand-in for the framework's text effects helper (SF.Common.UI.Controls.V3.VisualEffectsHelper): an old price or amount
// shown struck through: the text node gets the value put into the scene's format (the first format, or the second
// where the first is empty), and the strike line is shown with it.
using System.Globalization;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace SF.Common.UI.Controls.V3
{
    public static class VisualEffectsHelper
    {
        public static void SetTextWithCrossLine(BitmapTextNode textNode, AbstractNode crossLine, string format, string alternativeFormat, double value)
        {
            var amount = value.ToCommaSeparatedStringWithFractional();
            var pattern = string.IsNullOrEmpty(format) ? alternativeFormat : format;
            textNode.Text = string.IsNullOrEmpty(pattern) || !pattern.Contains("{0}") ? amount : string.Format(CultureInfo.InvariantCulture, pattern, amount);
            crossLine.Hidden = false;
        }
    }
}
