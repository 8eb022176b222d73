/*
 * Creates rotation actions: rotate by an angle over a duration, set an absolute angle, or set an
 * angle from another object's position plus an offset.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public interface IRotationActionFactory
    {
	    AbstractIntervalAction CreateRotateByAngleWithDurationAction(string objectId, float angle, int duration);

	    AbstractIntervalAction CreateSetAngleAction(string objectId, float angle);

		AbstractIntervalAction CreateSetAngleByObjectPositionAction(string objectId, string sourceObjectId, float angleOffset);
    }
}
