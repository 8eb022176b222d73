// Stand-in for the Monosyne engine's counting text (GetAnimateLongValueAction on a text node): an action that counts
// the text's number (comma separated, as it shows) from the one it shows to the given one over the duration (ms),
// or runs that count on the node (AnimateLongValue).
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

        /// <summary>
        /// Counts the text's number to the value over the duration (ms), starting the action on the node; a format
        /// ("{0}/10") places the counted number in its text.
        /// </summary>
        public static void AnimateLongValue(this BitmapTextNode textNode, long value, int durationInMilliseconds, string format = null)
        {
            if (format == null)
            {
                textNode.StartAction(textNode.GetAnimateLongValueAction(value, durationInMilliseconds));
                return;
            }

            var action = new InterpolateIntervalAction<long>
            {
                StartValue = 0,
                EndValue = value,
                DurationInMilliseconds = durationInMilliseconds
            }.WithInterpolateFunction((from, to, t) => from + (long)((to - from) * (double)t));
            action.ValueChange += current => textNode.Text = string.Format(format, current);
            textNode.StartAction(action);
        }
    }
}
