// Stand-in for the Monosyne engine's number count animation (Monosyne.Ext.Actions.AnimateTextLabelLongValueAction): the
// labels count from the number they show (0 when they show none) to the end value over the duration; each value is
// set through SetValue (formatted with the template, "{0}" by default).
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace Monosyne.Ext.Actions
{
    public class AnimateTextLabelLongValueAction : AbstractIntervalAction
    {
        private readonly List<AbstractTextRendererNode> _texts;
        private readonly long _end;
        private readonly string _template;
        private long _start;

        public AnimateTextLabelLongValueAction(IEnumerable<AbstractTextRendererNode> texts, long end, int duration,
            string template = null)
        {
            _texts = texts.ToList();
            _end = end;
            _template = template ?? "{0}";
            DurationInMilliseconds = duration;
        }

        public override void Begin()
        {
            base.Begin();
            var first = _texts.FirstOrDefault();
            _start = first != null && long.TryParse(first.TextRenderer.Text, out var shown) ? shown : 0;
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            var t = DurationInMilliseconds <= 0 ? 1f : Math.Min(1f, elapsedTime / DurationInMilliseconds);
            SetValue(_start + (long)Math.Round((_end - _start) * (double)t));
            return t >= 1f;
        }

        protected virtual void SetValue(long value)
        {
            foreach (var text in _texts)
                text.TextRenderer.Text = string.Format(_template, value);
        }
    }
}
