// Stand-in for the Monosyne engine's counting text (GetAnimateLongValueAction on a text node): an action that counts
// the text's number (comma separated, as it shows) from the one it shows to the given one over the duration (ms).
using System.Globalization;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace Monosyne.Ext
{
    public static class TextValueAnimationExtensions
    {
        public static AbstractAction GetAnimateLongValueAction(this BitmapTextNode textNode, long value, int durationInMilliseconds)
        {
            long.TryParse(textNode.Text, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var start);
            var action = new InterpolateIntervalAction<long>
            {
                StartValue = start,
                EndValue = value,
                DurationInMilliseconds = durationInMilliseconds
            }.WithInterpolateFunction((from, to, t) => from + (long)((to - from) * (double)t));
            action.ValueChange += current => textNode.Text = current.ToCommaSeparatedString();
            return action;
        }
    }
}
