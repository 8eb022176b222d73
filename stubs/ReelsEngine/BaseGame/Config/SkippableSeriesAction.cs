// Stand-in for the reel engine's skippable series (ReelsEngine.BaseGame.Config.SkippableSeriesAction): the win-line
// actions played one after another, a series the player's skip ends (its actions then apply their final effects).
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace ReelsEngine.BaseGame.Config
{
    public class SkippableSeriesAction : SeriesAction
    {
        public SkippableSeriesAction(IEnumerable<AbstractIntervalAction> actions) : base(actions)
        {
        }
    }
}
