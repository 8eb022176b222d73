/*
 * Combines an array of interval actions into one action, with three combinators matching
 * NodeType's Series, Parallel and ParallelUntilFirst values.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public interface IGroupActionFactory
    {
        AbstractIntervalAction CreateSeriesAction(AbstractIntervalAction[] abstractIntervalActions);

        AbstractIntervalAction CreateParallelAction(AbstractIntervalAction[] abstractIntervalActions);

		AbstractIntervalAction CreateParallelUntilFirstAction(AbstractIntervalAction[] abstractIntervalActions);
    }
}
