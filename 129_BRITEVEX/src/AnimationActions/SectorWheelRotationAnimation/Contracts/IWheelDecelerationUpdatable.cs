/*
 * One callback taking angle, velocity and time until stop while decelerating.
 */
namespace BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts
{
    public interface IWheelDecelerationUpdatable
    {
        void OnWheelDecelerationUpdate(float angle, float velocity, float timeUntilStop);
    }
}
