/*
 * Creates actions that wait for an object's state, wait for an active state with checkOnContains
 * true by default, or change the state with changeStateOnEnd false by default.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public interface IStateActionFactory
    {
        AbstractIntervalAction CreateWaitStateAction(string objectId, string stateName);

		AbstractIntervalAction CreateWaitActiveStateAction(string objectId, string stateName, bool checkOnContains = true);

        AbstractIntervalAction CreateChangeStateAction(string objectId, string stateName, bool changeStateOnEnd = false);
    }
}
