/*
 * Variant of the all-lines blink whose pulse rises from transparent to full and falls back for
 * each configured iteration, then removes the drawn lines, so nothing stays on screen after it
 * finishes.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    internal class AllLinesOneBlinkAction : AllLinesBlinkAction
    {
        public AllLinesOneBlinkAction(ReelEngine engine,
                                      IEnumerable<global::ReelsEngine.Lines.ColoringLine> lines,
                                      IReelsLinesObject lineRenderer,
                                      ISpinConfig config) : base(engine, lines, lineRenderer, config)
        {
        }

        /// <summary>
        /// Runs from the base constructor, where Lines is already assigned; an empty set yields an
        /// empty action, so no clearing happens either.
        /// </summary>
        protected override AbstractIntervalAction Create()
        {
            if (!Lines.Any())
            {
                return new EmptyIntervalAction();
            }

            return new SequenceInterval(new ClearLinesAction(LineRenderer),
                                        AddDrawableLines(Lines),
                                        new LineOneBlinkAction(LineRenderer,
                                                               Config.BlinkDuration,
                                                               Config.BlinkIterations),
                                        new ClearLinesAction(LineRenderer));
        }
    }
}
