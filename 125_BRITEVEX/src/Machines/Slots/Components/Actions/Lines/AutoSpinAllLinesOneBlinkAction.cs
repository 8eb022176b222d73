/*
 * Auto-spin one-pulse variant: lines rise from transparent to full and fall back once, and are
 * then removed from the renderer.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    internal class AutoSpinAllLinesOneBlinkAction : AutoSpinAllLinesBlinkAction
    {
        public AutoSpinAllLinesOneBlinkAction(ReelEngine engine,
                                              IEnumerable<global::ReelsEngine.Lines.ColoringLine> lines,
                                              IReelsLinesObject lineRenderer,
                                              ISpinConfig config,
                                              bool fade) : base(engine, lines, lineRenderer, config, fade)
        {
        }

        protected override AbstractIntervalAction Build()
        {
            // Skips all work when there are no lines, returning an empty action.
            if (!Lines.Any())
            {
                return new EmptyIntervalAction();
            }

            // With fade the pulse is followed by a hold at alpha 0 lasting BlinkDuration, so the
            // sequence spans three BlinkDuration periods before the final clear; without fade it
            // spans two.
            return new SequenceInterval(new ClearLinesAction(LineRenderer),
                                        AddDrawableLines(Lines),
                                        new LineOneBlinkAction(LineRenderer,
                                                               Config.BlinkDuration,
                                                               1,
                                                               _fade),
                                        new ClearLinesAction(LineRenderer));
        }
    }
}
