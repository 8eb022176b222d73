/*
 * Creates movement actions for an object, toward another object or a world position, timed either
 * by an integer duration or by a float speed. One variant also takes a start object id besides the
 * target, and the world-position variants take a Monosyne Vector2D instead of a target id.
 */
using Monosyne;
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public interface IMoveActionFactory
    {
        AbstractIntervalAction CreateMoveToObjectWithDurationAction(string objectId, string targetObjectId, int duration);

		AbstractIntervalAction CreateMoveFromObjectToObjectWithDurationAction(string objectId, string startObjectId, string targetObjectId, int duration);

        AbstractIntervalAction CreateMoveToObjectWithSpeedAction(string objectId, string targetObjectId, float speed);

		AbstractIntervalAction CreateMoveToWorldPositionWithDurationAction(string objectId, Vector2D worldPosition, int duration);

		AbstractIntervalAction CreateMoveToWorldPositionWithSpeedAction(string objectId, Vector2D worldPosition, float speed);
    }
}
