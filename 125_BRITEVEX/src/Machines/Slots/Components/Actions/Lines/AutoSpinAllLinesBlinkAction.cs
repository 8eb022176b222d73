/*
 * Auto-spin form of the all-lines blink: one fixed pulse from full alpha down to 0 and back, each
 * half lasting BlinkDuration, optionally followed by a fade to transparent.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.Lines
{
    internal class AutoSpinAllLinesBlinkAction : AllLinesBlinkAction
    {
        /// <summary>
        /// When true the lines end transparent instead of at full alpha.
        /// </summary>
        protected readonly bool _fade;

        public AutoSpinAllLinesBlinkAction(ReelEngine engine,
                                           IEnumerable<global::ReelsEngine.Lines.ColoringLine> lines,
                                           IReelsLinesObject lineRenderer,
                                           ISpinConfig config,
                                           bool fade) : base(engine, lines, lineRenderer, config)
        {
            _fade = fade;
        }

        /// <summary>
        /// Builds a fresh sequence on every call instead of returning the action made in the base
        /// constructor. With no lines it still clears the renderer and runs the pulse. Example:
        /// BlinkDuration 0.3 gives 0.6 s, or 0.9 s with fade, ending at alpha 0.
        /// </summary>
        protected override AbstractIntervalAction Build()
        {
            return new SequenceInterval(new ClearLinesAction(LineRenderer),
                                        AddDrawableLines(Lines),
                                        new LineBlinkAction(LineRenderer,
                                                            Config.BlinkDuration,
                                                            1,
                                                            _fade));
        }
    }
}
