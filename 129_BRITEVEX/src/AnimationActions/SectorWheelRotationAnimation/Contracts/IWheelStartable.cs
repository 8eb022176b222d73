/*
 * A single parameterless callback, matching the aggregator's OnWheelStart signature.
 */
namespace BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts
{
    public interface IWheelStartable
    {
        void OnWheelStart();
    }
}
