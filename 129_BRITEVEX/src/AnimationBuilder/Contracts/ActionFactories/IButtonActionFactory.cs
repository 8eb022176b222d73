/*
 * Creates interval actions that wait for a click on an object, wait with a millisecond timeout, or
 * set touchability.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public interface IButtonActionFactory
    {
        AbstractIntervalAction WaitForClick(string objectId);
		AbstractIntervalAction WaitForClickWithTimeout(string objectId, int timeoutInMs);

        AbstractIntervalAction SetTouchable(string objectId, bool isTouchable);
    }
}
