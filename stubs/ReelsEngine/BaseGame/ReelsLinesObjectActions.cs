// Stand-in for the reel engine's line renderer actions in extension form (ReelsEngine.BaseGame): the same actions as
// ActionPlans.Line, called on the renderer.
using System.Collections.Generic;
using BRITEVEX.ReelsEngine;
using Monosyne.Actions.Interval;
using ReelsEngine.Lines;

namespace ReelsEngine.BaseGame
{
    public static class ReelsLinesObjectActions
    {
        public static AbstractIntervalAction AddLinesToDraw(this IReelsLinesObject renderer, IEnumerable<ColoringLine> lines) =>
            ActionPlans.Line.AddLinesToDraw(renderer, lines);

        public static AbstractIntervalAction Blink(this IReelsLinesObject renderer, float blinkDuration, int blinkIterations) =>
            ActionPlans.Line.Blink(renderer, blinkDuration, blinkIterations);

        public static AbstractIntervalAction ClearLines(this IReelsLinesObject renderer) => ActionPlans.Line.ClearLines(renderer);
    }
}
