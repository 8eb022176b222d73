/*
 * Blinks all coloring lines once. With no lines it yields an empty action; otherwise it clears the
 * renderer, adds the lines, blinks them using the configured duration and iterations, then clears
 * again.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.RegularSpins
{
    internal class LegendOfElementsAllLineBlinkAction : AllLinesBlinkAction
    {
        public LegendOfElementsAllLineBlinkAction(ReelEngine engine, IEnumerable<ColoringLine> lines, IReelsLinesObject lineRenderer, ISpinConfig config)
            : base(engine, lines, lineRenderer, config)
        {
        }

        protected override AbstractIntervalAction Create()
        {
            // Checked first so an empty win gives a zero-length action and the renderer is never
            // touched.
            if (!Lines.Any())
            {
                return new EmptyIntervalAction(0);
            }

            // Clearing at both ends leaves no lines drawn once the series finishes.
            return new SeriesAction(
                new ClearLinesAction(LineRenderer), 
                AddDrawableLines(Lines),
                new LineOneBlinkAction(LineRenderer, Config.BlinkDuration, Config.BlinkIterations, false),
                new ClearLinesAction(LineRenderer)
            );
        }
    }
}
