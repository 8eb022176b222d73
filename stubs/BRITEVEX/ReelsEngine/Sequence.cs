// Stand-in for the reel engine's action sequence builder (BRITEVEX.ReelsEngine.Sequence): a list of actions run one
// after another, as one interval action.
using System.Collections.Generic;
using Monosyne.Actions.Interval;

namespace BRITEVEX.ReelsEngine
{
    public class Sequence
    {
        private readonly List<AbstractIntervalAction> _actions;

        public Sequence(List<AbstractIntervalAction> actions)
        {
            _actions = actions;
        }

        public AbstractIntervalAction AsInterval() => new SequenceInterval(_actions);
    }
}
