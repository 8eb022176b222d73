/*
 * Builds an action that animates a bitmap text node's number from a start value to an end value
 * over a duration. All three values are read from strings that first pass through ModifyName with
 * the current message. An optional formatter name selects how the number is rendered, and the two
 * flags are handed to the action unchanged. A false condition yields a zero-length empty action
 * instead.
 */
using System.Globalization;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Linq.Extras;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Extensions;
using BRITEVEX.TextValueFormatter.Implementation;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class AnimateTextProgressExec : BaseActionExec
    {
        private readonly string _condition;
        private readonly string _resId;
        private readonly string _fromValue;
        private readonly string _toValue;
        private readonly string _duration;
        private readonly string _formatter;
        private readonly bool _waitForProgressFinished;
        private readonly bool _alwaysAnim;

        public AnimateTextProgressExec(string resId, string fromValue, string toValue, string duration,
            string condition, string formatter, bool waitForProgressFinished, bool alwaysAnim, ExecInitContext initContext) : base(initContext)
        {
            _resId = resId;
            _fromValue = fromValue;
            _toValue = toValue;
            _duration = duration;
            _condition = condition;
            _formatter = formatter;
            _waitForProgressFinished = waitForProgressFinished;
            _alwaysAnim = alwaysAnim;
        }

        protected override async Task<AbstractIntervalAction> CreateAction(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                return new EmptyIntervalAction(0);
            }

            var fromValue = GetProgressValue(_fromValue, context.Message);
            var value = GetProgressValue(_toValue, context.Message);
            var node = await GetResource<BitmapTextNode>(_resId, context.Message);
            // A null or empty formatter name gives no formatter, and an unrecognised name also
            // ends up as null through GetFormatter.
            var valueFormatter = _formatter.IsNullOrEmpty() ? null : GetFormatter(_formatter);

            // The duration is parsed with invariant number format, so "1.5" reads the same on
            // every locale, and non-numeric text makes float.Parse throw FormatException.
            return new AnimateTextProgressAction(node, fromValue, value, float.Parse(ModifyName(_duration, context.Message), CultureInfo.InvariantCulture.NumberFormat),
                valueFormatter, _waitForProgressFinished, _alwaysAnim);
        }

        /// <summary>
        /// Message data is substituted into the text first, and the result is then converted with
        /// the Double extension.
        /// </summary>
        private double GetProgressValue(string text, IDataMessage message)
        {
            return ModifyName(text, message).Double();
        }

        private IValueFormatter GetFormatter(string formatter)
        {
            // Maps a name to a formatter instance: the named digit-range formatter, or one of the
            // ten keys "$F0" to "$F9", which is passed unchanged as the StaticFormatterShort
            // argument. Any other name returns null.
            switch (formatter)
            {
                case "SimpleDigitRangeFormatter":
                    return new SimpleDigitRangeFormatter();
                case "$F0":
                case "$F1":
                case "$F2":
                case "$F3":
                case "$F4":
                case "$F5":
                case "$F6":
                case "$F7":
                case "$F8":
                case "$F9":
                    return new StaticFormatterShort(formatter);
            }

            return null;
        }

        public override string ToString()
        {
            return "AnimateTextProgressExec resId:" + _resId + ", condition:" + _condition + ", _fromValue:" +
                   _fromValue + ",  _toValue:" + _toValue + ",  _duration:" + _duration + $" _formatter:{_formatter},  _alwaysAnim:{_alwaysAnim}";
        }
    }
}
