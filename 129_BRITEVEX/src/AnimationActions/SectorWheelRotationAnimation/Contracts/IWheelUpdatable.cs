/*
 * One callback taking angle, velocity and time until stop each update.
 */
namespace BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts
{
    public interface IWheelUpdatable
    {
        void OnWheelUpdate(float angle, float velocity, float timeUntilStop);
    }
}
