// Stand-in for the engine's counting text animation (Monosyne.Ext): a text node's number counts from the number it
// shows to the given one over the time, frame by frame on its game's frame pulse, and ends on the given number.
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace Monosyne.Ext
{
    public static class BitmapTextNodeDigitExtensions
    {
        public static Task AnimateDigitValueAsync(this BitmapTextNode node, long value, int durationMs)
        {
            var digits = new string((node.Text ?? string.Empty).Where(char.IsDigit).ToArray());
            long.TryParse(digits, NumberStyles.None, CultureInfo.InvariantCulture, out var from);
            var pulse = node.Game?.FramePulse;
            if (pulse == null || durationMs <= 0 || from == value)
            {
                node.Text = value.ToCommaSeparatedString();
                return Task.CompletedTask;
            }
            var done = new TaskCompletionSource<bool>();
            float elapsed = 0;
            Action<float> onFrame = null;
            onFrame = frameMs =>
            {
                elapsed += frameMs;
                if (elapsed >= durationMs)
                {
                    pulse.FramePulsate -= onFrame;
                    node.Text = value.ToCommaSeparatedString();
                    done.TrySetResult(true);
                    return;
                }
                node.Text = ((long)(from + (value - from) * (elapsed / durationMs))).ToCommaSeparatedString();
            };
            pulse.FramePulsate += onFrame;
            return done.Task;
        }
    }
}
