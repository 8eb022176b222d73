// Stand-in for the Monosyne engine's action helpers (Monosyne.Ext.ActionHelpers): ready-made actions on widgets, such
// as a progress bar's value moving from one value to another.
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3.Widgets;

namespace Monosyne.Ext
{
    public static class ActionHelpers
    {
        /// <summary>The bar's value moving from one value to the other over the time given (milliseconds).</summary>
        public static AbstractIntervalAction GetAnimateProgressBarValueAction(ProgressBarNode progressBar, float from, float to, float durationMs = 500f) =>
            progressBar.GetAnimateProgressBarValueAction(from, to, durationMs);
    }
}
