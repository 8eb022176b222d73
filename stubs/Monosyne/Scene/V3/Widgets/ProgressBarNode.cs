// Stand-in for the Monosyne engine's progress bar: its numeric model holds the range and the value shown.
namespace Monosyne.Scene.V3.Widgets
{
    public class ProgressBarNode : WidgetNode
    {
        public ProgressBarNode(Game game) : base(game)
        {
        }

        public ProgressBarNumeric Numeric { get; } = new ProgressBarNumeric();

        /// <summary>Moves the bar to the value over the time given (the stand-in has no frames between: the bar stands at
        /// the value at once).</summary>
        public void AnimateValue(float value, float duration)
        {
            Numeric.Value = value;
        }

        /// <summary>An action that moves the bar's value from one value to another over the time given.</summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction GetAnimateProgressBarValueAction(float from, float to, float durationMs) =>
            new ProgressBarValueAction(Numeric, from, to).WithDuration(durationMs);
    }

    public class ProgressBarNumeric
    {
        public float Min { get; set; }

        public float Max { get; set; } = 1f;

        public float Value { get; set; }

        public void SetValues(float min, float value, float max)
        {
            Min = min;
            Value = value;
            Max = max;
        }
    }
}
