/*
 * Blinks every drawn line by interpolating alpha between 0 and 255 and pushing each new value to
 * the renderer through LineRenderUtils.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Utils;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    public class LineBlinkAction : BaseAction
    {
        private readonly IReelsLinesObject _renderer;
        private readonly float _duration;
        protected readonly int _iterations;
        protected readonly bool _fade;

        public LineBlinkAction(IReelsLinesObject renderer, float duration, int iterations, bool fade = false)
        {
            _renderer = renderer;
            _duration = duration;
            _iterations = iterations;
            _fade = fade;
        }

        protected override AbstractIntervalAction Build()
        {
            var increase = CreateInterpolateAction(0, 255);
            var decrease = CreateInterpolateAction(255, 0);
            // Each iteration falls from 255 to 0 and climbs back, each half lasting the duration:
            // duration 0.25 with 3 iterations gives 1.5 s, ending at full alpha.
            var loop = new RepeatInterval(new SequenceInterval(decrease, increase), _iterations);
            if (!_fade) return loop;
            // Fade appends one more fall, leaving the lines transparent.
            return new SequenceInterval(loop, decrease);
        }

        private void OnAlphaChanged(byte alpha)
        {
            LineRenderUtils.UpdateDrawableLinesAlpha(_renderer, alpha);
        }

        protected InterpolateIntervalAction<byte> CreateInterpolateAction(byte from, byte to)
        {
            // Alpha is v1 + (v2 - v1) * amount truncated to a byte: going from 255 to 0, amount
            // 0.5 gives 127.
            var interpolate = new InterpolateIntervalAction<byte>().WithParameters(_duration, from, to, (v1, v2, amount) => (byte)(v1 + (v2 - v1) * amount));
            interpolate.ValueChange += OnAlphaChanged;
            return interpolate;
        }
    }
}
