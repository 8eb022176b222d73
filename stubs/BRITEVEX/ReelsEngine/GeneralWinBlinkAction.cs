// Stand-in for the reel engine's general win blink (BRITEVEX.ReelsEngine.GeneralWinBlinkAction): the drawn win lines
// blink the given times, each over the blink duration (as ActionPlans.Line.Blink; the renderer draws no frames here).
using Monosyne.Actions.Interval;

namespace BRITEVEX.ReelsEngine
{
    public partial class GeneralWinBlinkAction : EmptyIntervalAction
    {
        public GeneralWinBlinkAction(IReelsLinesObject lineRenderer, float blinkDuration, int blinkIterations)
            : base(blinkDuration * blinkIterations)
        {
            LineRenderer = lineRenderer;
        }

        public IReelsLinesObject LineRenderer { get; }
    }
}
