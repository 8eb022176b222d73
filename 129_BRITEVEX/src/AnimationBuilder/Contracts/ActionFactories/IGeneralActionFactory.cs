/*
 * Creates basic actions: one doing nothing, a delay in milliseconds, and a visibility switch for
 * the object at a path.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public interface IGeneralActionFactory
    {
        AbstractIntervalAction CreateEmptyAction();

        AbstractIntervalAction CreateDelayAction(int milliseconds);

		AbstractIntervalAction SetVisibleAction(string path, bool visible);
    }
}
