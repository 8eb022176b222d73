/*
 * Fluent movement steps, one for each move factory method with the same parameters: toward an
 * object or a world position, timed by an integer duration or a float speed, with one variant also
 * taking a start object id.
 */
using Monosyne;

namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
    public interface IMoveAnimationBuilder
    {
        IAnimationBuilder MoveToObjectWithDuration(string objectId, string targetObjectId, int duration);

		IAnimationBuilder MoveFromObjectToObjectWithDuration(string objectId, string startObjectId, string targetObjectId, int duration);

        IAnimationBuilder MoveToObjectWithSpeed(string objectId, string targetObjectId, float speed);

		IAnimationBuilder MoveToWorldPositionWithDuration(string objectId, Vector2D worldPosition, int duration);

		IAnimationBuilder MoveToWorldPositionWithSpeed(string objectId, Vector2D worldPosition, float speed);
    }
}
