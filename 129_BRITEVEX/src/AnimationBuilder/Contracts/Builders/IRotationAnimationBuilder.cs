/*
 * Fluent rotation steps; unlike the factory, SetAngleByObjectPosition's angleOffset is optional,
 * defaulting to 0f.
 */
namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
	public interface IRotationAnimationBuilder
	{
		IAnimationBuilder RotateByAngleWithDuration(string objectId, float angle, int duration);

		IAnimationBuilder SetAngle(string objectId, float angle);

		IAnimationBuilder SetAngleByObjectPosition(string objectId, string sourceObjectId, float angleOffset = 0f);
	}
}
