/*
 * Raises ValueChanged whenever this long-value label animation sets a value that differs from the
 * previous one, so listeners can follow the animated number as it changes.
 */
using System;
using System.Collections.Generic;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;

namespace BRITEVEX.Trophies.Notifications.View
{
    public class ObservableAnimateTextLabelLongValueAction : AnimateTextLabelLongValueAction
    {
        /// <summary>
        /// Starts with an empty handler so it can be invoked without a null check.
        /// </summary>
        public event Action<long> ValueChanged = v => { };

        private long _lastValue;

        public ObservableAnimateTextLabelLongValueAction(IEnumerable<AbstractTextRendererNode> texts, long end, int duration,
            string template = null)
            : base(texts, end, duration, template)
        {
        }

        protected override void SetValue(long value)
        {
            base.SetValue(value);
            // Repeated values are filtered out, and because _lastValue starts at 0, a first
            // SetValue(0) raises no event.
            if (value != _lastValue)
            {
                _lastValue = value;
                ValueChanged(value);
            }
        }
    }
}
