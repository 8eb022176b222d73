// Stand-in for the animation actions' lazy action (BRITEVEX.AnimationActions.LazyAction), written from its callers: the
// action made by its factory when it begins, as GCFriendlyLazyAction (129) does.
using System;
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationActions
{
    public class LazyAction : GCFriendlyLazyAction
    {
        public LazyAction(Func<AbstractIntervalAction> actionFactory) : base(actionFactory)
        {
        }
    }
}
