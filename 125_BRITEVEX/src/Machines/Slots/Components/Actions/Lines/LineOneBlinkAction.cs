using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Utils;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    /// <summary>
    /// Reverses the cycle to up then down, so each iteration starts and ends invisible.
    /// </summary>
    internal class LineOneBlinkAction : LineBlinkAction
    {
        public LineOneBlinkAction(IReelsLinesObject renderer, float duration, int iterations, bool fade = false) : base(renderer, duration, iterations, fade) { }

        protected override AbstractIntervalAction Build()
        {
            var increase = CreateInterpolateAction(0, 255);
            var decrease = CreateInterpolateAction(255, 0);
            var loop = new RepeatInterval(new SequenceInterval(increase, decrease), _iterations);
            if (!_fade) return loop;
            // With fade, the loop already ends at alpha 0, so the extra step holds it there
            // instead of repeating a fall from 255.
            return new SequenceInterval(loop, CreateInterpolateAction(0, 0));
        }
    }
}
