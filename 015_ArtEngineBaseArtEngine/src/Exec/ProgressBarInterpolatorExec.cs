/*
 * Animates a progress bar between two values over a duration. CreateAction resolves the bar and
 * substitutes message values into the from, to, duration and size strings. It parses each string
 * as a float and returns an InterpolateIntervalAction whose per-tick callback is Interpolation. A
 * false condition or a missing bar yields a zero-length empty action.
 */
using System.Globalization;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class ProgressBarInterpolatorExec : BaseActionExec
    {
        private readonly string _condition;
        private readonly string _resId;
        private readonly string _from;
        private readonly string _to;
        private readonly string _duration;
        private readonly string _sizeString;

        public ProgressBarInterpolatorExec(string condition, string resId, string fromValue, string toValue, string duration, string size, ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _from = fromValue;
            _to = toValue;
            _duration = duration;
            _sizeString = size;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                return new EmptyIntervalAction(0);
            }

            var bar = await GetResource<ProgressBarNode>(_resId, context.Message);

            if (bar == null)
            {
                // A missing bar is skipped silently, with no crash log.
                return new EmptyIntervalAction(0);
            }

            // Each field goes through ModifyName first, so it may be a literal or a value taken
            // from the message. Parsing uses the invariant culture, so "2.5" parses and "2,5" does
            // not, and text that is not a number makes float.Parse throw out of CreateAction.
            var from = float.Parse(ModifyName(_from, context.Message), CultureInfo.InvariantCulture.NumberFormat);
            var to = float.Parse(ModifyName(_to, context.Message), CultureInfo.InvariantCulture.NumberFormat);
            var duration = float.Parse(ModifyName(_duration, context.Message), CultureInfo.InvariantCulture.NumberFormat);
            var size = float.Parse(ModifyName(_sizeString, context.Message), CultureInfo.InvariantCulture.NumberFormat);

            // The callback returns the interpolated value itself. For example, from 20 to 80 at
            // amount 0.5 it returns 50, and the bar shows 50 on its 0 to size range.
            return new InterpolateIntervalAction<float>().WithParameters(duration, from, to, (fromProgress, toProgress, amount) => Interpolation(bar, size, fromProgress, toProgress, amount));
        }

        /// <summary>
        /// Called on every tick with amount from 0 to 1, for example from 0, to 10 and amount 0.3
        /// gives 3. The bar's range is fixed at 0 to size. Each run drives the bar and size that
        /// its own CreateAction resolved.
        /// </summary>
        private static float Interpolation(ProgressBarNode bar, float size, float fromProgress, float toProgress, float amount)
        {
            var value =  MathHelper.LinearInterpolation(fromProgress, toProgress, amount);

            bar.Numeric.SetValues(0, value, size);
            return value;
        }

        public override string ToString()
        {
            return "ProgressBarInterpolatorExec resId:" + _resId + ", condition:" + _condition + ", _from:" + _from + ", _to:" + _to + ", _duration:" + _duration + ", _sizeString:" + _sizeString;
        }
    }
}
